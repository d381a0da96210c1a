// The stand-in phone: starts the app on the Android stand-in (stubs/Mono.Android), acts as the user
// (taps, typing, lists, pickers, menus, dialog buttons, back) and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;
using Server;

namespace Device
{
    public sealed class Phone : IDisposable
    {
        // One phone at a time in a process: the Android host is process-wide, as on a device.
        static readonly SemaphoreSlim theGate = new SemaphoreSlim(1);
        const int IdleMs = 100;
        const int CapMs = 30000;
        readonly string myData;
        readonly string myOldHome;
        readonly Assembly myApp;
        bool myDisposed;

        // Starts the app with its data (preferences, downloaded files, HOME) in dataFolder.
        public Phone(string dataFolder)
        {
            theGate.Wait();
            try
            {
                myData = Path.GetFullPath(dataFolder);
                Directory.CreateDirectory(Path.Combine(myData, "Documents"));
                myOldHome = System.Environment.GetEnvironmentVariable("HOME");
                System.Environment.SetEnvironmentVariable("HOME", myData);
                Connect(myData);
                myApp = FindApp();
                AppRes.App = myApp;
                Host.Start(myData);
                Host.Invoke(Boot);
                Host.WaitIdle(IdleMs, CapMs);
            }
            catch
            {
                theGate.Release();
                throw;
            }
        }

        // JALVERA_DEVICE_DATA, else ~/.jalvera-device: kept from one start to the next.
        public static string DefaultDataFolder
        {
            get
            {
                string folder = System.Environment.GetEnvironmentVariable("JALVERA_DEVICE_DATA");
                return string.IsNullOrEmpty(folder) ? Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), ".jalvera-device") : folder;
            }
        }

        // The phone's network: the data server stand-in on this machine, serving $JALVERA_SERVER_DATA
        // (else stubs/server/Data) unless JALVERA_SERVER=off. The app's web requests go through it
        // (http_proxy) and, while it runs, the programs the app starts (ping) find the hosts it
        // serves at 127.0.0.1 through nss_wrapper's hosts file.
        static void Connect(string data)
        {
            string folder = System.Environment.GetEnvironmentVariable("JALVERA_SERVER_DATA");
            DataServer.Folder = string.IsNullOrEmpty(folder) ? DataServer.DefaultFolder : Path.GetFullPath(folder);
            string hosts = null;
            if (System.Environment.GetEnvironmentVariable("JALVERA_SERVER") == "off")
            {
                DataServer.Stop();
            }
            else
            {
                DataServer.Start();
                hosts = Path.Combine(data, "hosts");
                File.WriteAllText(hosts, "127.0.0.1 www.google.com appdata.example data.example datasite.example support-host.example dosedata.example\n");
            }
            System.Environment.SetEnvironmentVariable("NSS_WRAPPER_HOSTS", hosts);
        }

        public void Dispose()
        {
            if (myDisposed)
            {
                return;
            }
            myDisposed = true;
            Host.Stop();
            System.Environment.SetEnvironmentVariable("HOME", myOldHome);
            theGate.Release();
        }

        // The app: the assembly beside this one that holds the [Application] class or the launcher.
        static Assembly FindApp()
        {
            foreach (string file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll").OrderBy(f => f, StringComparer.Ordinal))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.Load(AssemblyName.GetAssemblyName(file));
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                if (AppRes.TypesOf(assembly).Any(t => t.IsDefined(typeof(ApplicationAttribute), false) || Launcher(t)))
                {
                    return assembly;
                }
            }
            throw new InvalidOperationException("no app with an [Application] or a MainLauncher activity is referenced");
        }

        static bool Launcher(Type type)
        {
            var attribute = (ActivityAttribute)Attribute.GetCustomAttribute(type, typeof(ActivityAttribute));
            return attribute != null && attribute.MainLauncher && typeof(Activity).IsAssignableFrom(type);
        }

        object Boot()
        {
            Type[] types = AppRes.TypesOf(myApp).ToArray();
            Type application = types.FirstOrDefault(t => t.IsDefined(typeof(ApplicationAttribute), false)) ?? typeof(Application);
            Host.App = (Application)Activator.CreateInstance(application, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }, null);
            Host.App.OnCreate();
            Type launcher = types.FirstOrDefault(Launcher);
            if (launcher != null)
            {
                Host.StartActivity(new Intent(Host.App, launcher));
            }
            return null;
        }

        // Carries out one command and returns the screen after it (and after the work it started).
        public string Run(string command)
        {
            string[] words = command.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            string error = words.Length == 0 || words[0] == "quit" ? null : Host.Invoke(() => Execute(words, command.Trim()));
            Host.WaitIdle(IdleMs, CapMs);
            string screen = Host.Invoke(Render) ?? "== (the screen could not be read)";
            if (error != null)
            {
                screen = "error: " + error + "\n" + screen;
            }
            return screen.Replace(myData, "<data>");
        }

        // A string extra of the intent that started the shown activity.
        public string Extra(string key)
        {
            return Host.Invoke(() => Host.Top == null ? null : Host.Top.Intent.GetStringExtra(key));
        }

        string Execute(string[] words, string line)
        {
            Host.LayoutAll();
            string verb = words[0];
            string id = words.Length > 1 ? words[1] : null;
            string rest = words.Length > 2 ? words[2] : "";
            if (verb == "show")
            {
                return null;
            }
            if (verb == "start")
            {
                return Start(line.Substring(5).Trim());
            }
            Activity activity = Host.Top;
            if (activity == null)
            {
                return "no activity is on the screen";
            }
            switch (verb)
            {
                case "tap":
                    return Tap(activity, id, rest);
                case "type":
                    return TypeText(activity, id, rest);
                case "item":
                    return Item(activity, id, rest);
                case "pick":
                    return Pick(activity, id, rest);
                case "menu":
                    return Menu(activity, id);
                case "button":
                    return Button(activity, id);
                case "date":
                case "time":
                    return Picker(activity, verb, line.Substring(4).Trim());
                case "back":
                    return Back(activity);
                case "link":
                    return Link(activity, line.Substring(4).Trim());
            }
            return "unknown command '" + verb + "'";
        }

        // The views the user can reach: the top dialog if one is open, else the activity's content
        // and action bar.
        static IEnumerable<View> Windows(Activity activity)
        {
            if (activity.Dialogs.Count > 0)
            {
                return new View[] { activity.Dialogs[activity.Dialogs.Count - 1].Root };
            }
            return activity.Bar.ShowsCustom ? new[] { activity.Content, activity.Bar.CustomView } : new View[] { activity.Content };
        }

        static IEnumerable<View> Shown(View view)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                yield break;
            }
            yield return view;
            var group = view as ViewGroup;
            if (group != null && !(view is NumberPicker))
            {
                foreach (View child in group.ChildList.Where(group.Shows).ToList())
                {
                    foreach (View shown in Shown(child))
                    {
                        yield return shown;
                    }
                }
            }
        }

        // The index'th shown view with the id of that name.
        static View Find(Activity activity, string name, string index, out string error)
        {
            error = null;
            int id = name == null ? 0 : AppRes.Id("Id", name, false);
            if (id == 0)
            {
                error = "no id named '" + name + "'";
                return null;
            }
            int n = 0;
            if (index.Length > 0 && !int.TryParse(index, out n))
            {
                error = "'" + index + "' is no number";
                return null;
            }
            View view = Windows(activity).SelectMany(Shown).Where(v => v.Id == id).Skip(n).FirstOrDefault();
            if (view == null)
            {
                error = "no view '" + name + "' is shown" + (n > 0 ? " at " + n : "");
            }
            return view;
        }

        static string Tap(Activity activity, string name, string index)
        {
            string error;
            View view = Find(activity, name, index, out error);
            if (view == null)
            {
                return error;
            }
            // A device ignores a tap on a disabled view without saying anything; here the command
            // fails and the error is printed above the screen.
            if (!view.Enabled)
            {
                return name + " is disabled";
            }
            if (view.Focusable && view.FocusableInTouchMode)
            {
                Host.SetFocus(view);
            }
            view.PerformClick();
            return null;
        }

        // Typing: the text replaces the field's, then the keyboard's action key (Done) is pressed.
        static string TypeText(Activity activity, string name, string text)
        {
            string error;
            View view = Find(activity, name, "", out error);
            if (view == null)
            {
                return error;
            }
            EditText field = view as EditText ?? Shown(view).OfType<EditText>().FirstOrDefault();
            if (field == null)
            {
                return "no text field in " + name;
            }
            if (!field.Enabled || !field.Focusable)
            {
                return name + " takes no typing";
            }
            Host.SetFocus(field);
            field.Text = text;
            field.OnEditorAction(ImeAction.Done);
            return null;
        }

        static string Item(Activity activity, string name, string position)
        {
            string error;
            var list = Find(activity, name, "", out error) as AdapterView;
            int n;
            if (list == null)
            {
                return error ?? name + " is no list";
            }
            if (!int.TryParse(position, out n) || list.RowAdapter == null || n < 0 || n >= list.RowAdapter.Count)
            {
                return name + " has no row '" + position + "'";
            }
            if (list is Spinner)
            {
                // On a device, a spinner row is chosen by tapping the spinner, opening its
                // dropdown and tapping the row. Here SetSelection takes the row directly, and no
                // dropdown is opened or shown.
                list.SetSelection(n);
            }
            else
            {
                list.OnItemClick(list.GetChildAt(n), n);
            }
            return null;
        }

        static string Pick(Activity activity, string name, string value)
        {
            string error;
            var picker = Find(activity, name, "", out error) as NumberPicker;
            int n;
            if (picker == null)
            {
                return error ?? name + " is no number picker";
            }
            if (!int.TryParse(value, out n))
            {
                return "'" + value + "' is no number";
            }
            picker.Pick(n);
            return null;
        }

        static string Menu(Activity activity, string name)
        {
            if (activity.Popup != null)
            {
                IMenuItem choice = activity.Popup.Items.FirstOrDefault(i => AppRes.Name("Id", i.ItemId) == name);
                if (choice == null)
                {
                    return "the popup menu has no item '" + name + "'";
                }
                activity.Popup.Choose(choice);
                return null;
            }
            if (activity.Dialogs.Count > 0)
            {
                return "a dialog is open";
            }
            activity.EnsureMenu();
            IMenuItem item;
            if (name == "home")
            {
                if (!activity.HasHomeButton)
                {
                    return "the action bar has no home button";
                }
                item = new MenuItem(Android.Resource.Id.Home);
            }
            else
            {
                item = activity.OptionsMenu.Items.FirstOrDefault(i => i.Visible && AppRes.Name("Id", i.ItemId) == name);
                if (item == null)
                {
                    return "the menu shows no item '" + name + "'";
                }
            }
            activity.SelectMenuItem(item);
            return null;
        }

        static string Button(Activity activity, string which)
        {
            var dialog = activity.Dialogs.LastOrDefault() as AlertDialog;
            int button = which == "positive" ? -1 : which == "negative" ? -2 : which == "neutral" ? -3 : 0;
            if (dialog == null || button == 0 || !dialog.Buttons.ContainsKey(button))
            {
                return "no " + which + " button is shown";
            }
            dialog.Press(button);
            return null;
        }

        static string Picker(Activity activity, string verb, string values)
        {
            int[] numbers = values.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(v => int.TryParse(v, out int n) ? n : -1).ToArray();
            Dialog dialog = activity.Dialogs.LastOrDefault();
            var date = dialog as DatePickerDialog;
            var time = dialog as TimePickerDialog;
            if (verb == "date" && date != null && numbers.Length == 3 && numbers.All(n => n >= 0))
            {
                // The month is typed from 1 to 12 and stored from 0 to 11, because Android's date
                // pickers count months from zero. For example, typing 3 stores Month 2, and the
                // screen prints it back as 03. A word that is not a number became -1 in Picker's
                // parsing and was rejected before this point. Unlike a device, where the user
                // confirms with OK, the positive button is pressed at once.
                date.Year = numbers[0];
                date.Month = numbers[1] - 1;
                date.Day = numbers[2];
                date.Press(-1);
                return null;
            }
            if (verb == "time" && time != null && numbers.Length == 2 && numbers.All(n => n >= 0))
            {
                // As with the date, the values are not checked against 0–23 or 0–59 before the
                // positive button is pressed. The only check is that both are whole numbers that
                // are not negative.
                time.Hour = numbers[0];
                time.Minute = numbers[1];
                time.Press(-1);
                return null;
            }
            return "no " + verb + " picker takes '" + values + "'";
        }

        // Back closes the popup, else cancels the dialog, else closes an open drawer, else goes to
        // the activity.
        static string Back(Activity activity)
        {
            if (activity.Popup != null)
            {
                activity.Popup.Choose(null);
                return null;
            }
            Dialog dialog = activity.Dialogs.LastOrDefault();
            if (dialog != null)
            {
                if (dialog.Cancelable)
                {
                    dialog.Dismiss();
                }
                return null;
            }
            foreach (DrawerLayout drawers in Shown(activity.Content).OfType<DrawerLayout>())
            {
                View drawer = drawers.Drawer;
                if (drawer != null && drawers.IsDrawerOpen(drawer))
                {
                    drawers.CloseDrawer(drawer);
                    return null;
                }
            }
            activity.OnBackPressed();
            return null;
        }

        static string Link(Activity activity, string url)
        {
            WebView web = Windows(activity).SelectMany(Shown).OfType<WebView>().FirstOrDefault();
            if (web == null)
            {
                return "no web page is shown";
            }
            web.FollowLink(url);
            return null;
        }

        // As "am start": the activity by class name, with string extras KEY=VALUE (VALUE may be
        // quoted).
        string Start(string arguments)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            bool quoted = false;
            foreach (char c in arguments + " ")
            {
                if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (c == ' ' && !quoted)
                {
                    if (word.Length > 0)
                    {
                        words.Add(word.ToString());
                    }
                    word.Clear();
                }
                else
                {
                    word.Append(c);
                }
            }
            if (words.Count == 0)
            {
                return "start needs an activity";
            }
            // Unlike am start, which takes a package/component name, this matches the first
            // concrete Activity subclass in the app whose short or full .NET type name equals the
            // word. Only string extras can be given. Each double quote toggles quoting and is
            // dropped, so a value can hold spaces but never a quote character.
            Type type = AppRes.TypesOf(myApp).FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract && (t.Name == words[0] || t.FullName == words[0]));
            if (type == null)
            {
                return "no activity '" + words[0] + "'";
            }
            var intent = new Intent(Host.App, type);
            foreach (string extra in words.Skip(1))
            {
                int equals = extra.IndexOf('=');
                if (equals <= 0)
                {
                    return "extra '" + extra + "' is not KEY=VALUE";
                }
                intent.PutExtra(extra.Substring(0, equals), extra.Substring(equals + 1));
            }
            Host.StartActivity(intent);
            return null;
        }

        // The screen: activity, action bar, views, menu, dialogs, popup, then what happened
        // (toasts, intents to other apps, crashes).
        string Render()
        {
            Host.LayoutAll();
            var lines = new List<string>();
            Activity activity = Host.Top;
            if (activity == null)
            {
                lines.Add("== (no activity)");
            }
            else
            {
                try
                {
                    activity.EnsureMenu();
                }
                catch (Exception e)
                {
                    Host.Crash(e);
                }
                lines.Add("== " + activity.GetType().Name);
                ActionBar bar = activity.Bar;
                if (bar.ShowsTitle)
                {
                    lines.Add("title: " + Quote(bar.Title) + (bar.Subtitle == null ? "" : "  subtitle: " + Quote(bar.Subtitle)));
                }
                if (activity.Bar.ShowsCustom)
                {
                    lines.Add("bar:");
                    Print(activity.Bar.CustomView, 1, lines);
                }
                Print(activity.Content, 0, lines);
                var items = activity.OptionsMenu == null ? new List<string>() : activity.OptionsMenu.Items.Where(i => i.Visible).Select(Describe).ToList();
                if (activity.HasHomeButton)
                {
                    items.Insert(0, "home");
                }
                if (items.Count > 0)
                {
                    lines.Add("menu: " + string.Join(", ", items));
                }
                foreach (Dialog dialog in activity.Dialogs)
                {
                    PrintDialog(dialog, lines);
                }
                if (activity.Popup != null)
                {
                    lines.Add("popup: " + string.Join(", ", activity.Popup.Items.Select(Describe)));
                }
            }
            lock (Host.Events)
            {
                lines.AddRange(Host.Events.Select(e => e.Replace("\n", "\\n")));
                Host.Events.Clear();
            }
            return string.Join("\n", lines);
        }

        static string Describe(IMenuItem item)
        {
            return (AppRes.Name("Id", item.ItemId) ?? item.ItemId.ToString()) + " " + Quote(((MenuItem)item).Title);
        }

        static void PrintDialog(Dialog dialog, List<string> lines)
        {
            lines.Add("dialog: " + Quote(dialog.TitleText ?? ""));
            var alert = dialog as AlertDialog;
            if (alert != null && alert.Message != null)
            {
                lines.Add("  message: " + Quote(alert.Message));
            }
            Print(dialog.Root, 1, lines);
            var date = dialog as DatePickerDialog;
            if (date != null)
            {
                lines.Add(string.Format("  date: {0:0000}-{1:00}-{2:00}", date.Year, date.Month + 1, date.Day));
            }
            var time = dialog as TimePickerDialog;
            if (time != null)
            {
                lines.Add(string.Format("  time: {0:00}:{1:00}", time.Hour, time.Minute));
            }
            if (alert != null && alert.Buttons.Count > 0)
            {
                var names = new Dictionary<int, string> { { -1, "positive" }, { -2, "negative" }, { -3, "neutral" } };
                lines.Add("  buttons: " + string.Join(", ", alert.Buttons.OrderBy(b => -b.Key).Select(b => names[b.Key] + " " + Quote(b.Value.Key))));
            }
        }

        // A shown view and what is in it; a view with nothing to tell (no id, no text) is left out
        // and its views are printed in its place.
        static void Print(View view, int depth, List<string> lines)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                return;
            }
            string line = Describe(view);
            if (line != null)
            {
                lines.Add(new string(' ', 2 * depth) + line);
                depth++;
            }
            if (view is NumberPicker || view is Spinner)
            {
                return;
            }
            var group = view as ViewGroup;
            if (group == null)
            {
                return;
            }
            List<View> children = group.ChildList.Where(group.Shows).ToList();
            for (int i = 0; i < children.Count; i++)
            {
                if (view is AbsListView)
                {
                    lines.Add(new string(' ', 2 * depth) + "[" + i + "]");
                    Print(children[i], depth + 1, lines);
                }
                else
                {
                    Print(children[i], depth, lines);
                }
            }
        }

        static string Describe(View view)
        {
            string id = view.Id == 0 ? null : view.Id == Android.Resource.Id.Text1 ? "android:text1" : AppRes.Name("Id", view.Id);
            var text = view as TextView;
            var parts = new List<string> { view.XmlName ?? view.GetType().Name };
            if (id != null)
            {
                parts.Add("#" + id);
            }
            if (text != null && (text.Text.Length > 0 || id != null || view is EditText))
            {
                parts.Add(Quote(text.Text));
            }
            if (text != null && text.EndDrawable != 0)
            {
                parts.Add("[icon " + AppRes.Name("Drawable", text.EndDrawable) + "]");
            }
            var check = view as CompoundButton;
            if (check != null)
            {
                parts.Add(check.Checked ? "[x]" : "[ ]");
            }
            var picker = view as NumberPicker;
            if (picker != null)
            {
                parts.Add("= " + Quote(picker.Shown));
            }
            var spinner = view as Spinner;
            if (spinner != null)
            {
                TextView shown = spinner.ChildList.SelectMany(Shown).OfType<TextView>().FirstOrDefault(t => t.Text.Length > 0);
                parts.Add("= " + Quote(shown == null ? "" : shown.Text));
            }
            var web = view as WebView;
            if (web != null)
            {
                parts.Add("url=" + (web.Url ?? ""));
            }
            var image = view as ImageView;
            if (image != null && image.Image != null)
            {
                parts.Add(string.Format("[bitmap {0}x{1}]", image.Image.Width, image.Image.Height));
            }
            if (!view.Enabled)
            {
                parts.Add("(disabled)");
            }
            bool tells = parts.Count > 1 || view is AdapterView || view is NumberPicker || view is WebView;
            return tells ? string.Join(" ", parts) : null;
        }

        static string Quote(string text)
        {
            return "\"" + (text ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "").Replace("\n", "\\n") + "\"";
        }
    }
}
