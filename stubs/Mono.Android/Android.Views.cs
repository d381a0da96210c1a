// Stand-in for the Android platform API (Mono.Android): Android.Views - the view tree, the layout
// inflater that builds views from the app's Resources/layout files, menus from Resources/menu,
// windows, keys - and Android.Views.InputMethods.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    /// <summary>
    /// Imitates the Android view classes. Views form a tree of parents and child lists, and focus,
    /// layout requests and posted actions go through Host. LayoutInflater and MenuInflater build
    /// views and menu items from the app's layout and menu XML found through AppRes, creating each
    /// element's class by reflection and letting each view read its own attributes.
    /// </summary>
    public class ContextThemeWrapper : ContextWrapper
    {
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public class View : Java.Lang.Object
    {
        internal readonly Context Context;
        internal ViewGroup Parent;
        internal string XmlName;
        internal string LayoutGravity;
        ViewStates myVisibility;
        bool myFocusable;
        bool myFocusableInTouchMode;
        EventHandler myClick;

        public View(Context context)
        {
            Context = context;
            Enabled = true;
            // A new view starts with wrap-content layout parameters here, whereas on Android a
            // view has no layout parameters until they are set or it is added to a parent.
            LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
            var xml = attrs as XmlAttributes;
            if (xml != null)
            {
                xml.ApplyTo(this);
            }
        }

        /// <summary>
        /// The defStyle argument is ignored in this stub, whereas Android applies that default
        /// style's attributes.
        /// </summary>
        public View(Context context, IAttributeSet attrs, int defStyle) : this(context, attrs)
        {
        }

        /// <summary>
        /// This stub ignores both arguments and gives the view the context Host.Top, whereas
        /// Android wraps the given Java object.
        /// </summary>
        protected View(IntPtr javaReference, JniHandleOwnership transfer) : this(Host.Top)
        {
        }

        public event EventHandler Click
        {
            add { myClick += value; }
            remove { myClick -= value; }
        }

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public ViewStates Visibility
        {
            get { return myVisibility; }
            set
            {
                myVisibility = value;
                Host.RequestLayout();
            }
        }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public bool Enabled { get; set; }

        public bool Focusable
        {
            get { return myFocusable; }
            set
            {
                myFocusable = value;
                myFocusableInTouchMode &= value;
            }
        }

        public bool FocusableInTouchMode
        {
            get { return myFocusableInTouchMode; }
            set
            {
                myFocusableInTouchMode = value;
                myFocusable |= value;
            }
        }

        public bool Selected { get; set; }

        public int Id { get; set; }

        public Java.Lang.Object Tag { get; set; }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public int Top { get; private set; }

        public int MeasuredWidth { get; private set; }

        public int MeasuredHeight { get; private set; }

        /// <summary>
        /// Always 0 in this stub, whereas Android gives the time of the drawing pass under way.
        /// </summary>
        public long DrawingTime
        {
            get { return 0; }
        }

        /// <summary>
        /// This stub gives a new Binder on each read and never null, whereas Android gives the
        /// token of the view's window, which stays the same, and null while the view is not
        /// attached to a window.
        /// </summary>
        public IBinder WindowToken
        {
            get { return new Android.OS.Binder(); }
        }

        // True when this view or one inside it has the focus of its window.
        public bool HasFocus
        {
            get
            {
                View focus;
                if (!Host.Focus.TryGetValue(Host.RootOf(this), out focus))
                {
                    return false;
                }
                for (View view = focus; view != null; view = view.Parent)
                {
                    if (view == this)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        internal virtual IEnumerable<View> Children
        {
            get { return Enumerable.Empty<View>(); }
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        public View FindViewById(int id)
        {
            if (id == Id)
            {
                return this;
            }
            foreach (View child in Children)
            {
                View found = child.FindViewById(id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        // On a touch screen only views focusable in touch mode take the focus; a group passes it on
        // to the first of its views that takes it.
        public bool RequestFocus()
        {
            if (myVisibility != ViewStates.Visible)
            {
                return false;
            }
            if (myFocusable && myFocusableInTouchMode)
            {
                Host.SetFocus(this);
                return true;
            }
            foreach (View child in Children)
            {
                if (child.RequestFocus())
                {
                    return true;
                }
            }
            return false;
        }

        internal void OnFocusChanged(bool hasFocus)
        {
            if (FocusChange != null)
            {
                FocusChange(this, new FocusChangeEventArgs(hasFocus));
            }
        }

        public void RequestLayout()
        {
            Host.RequestLayout();
        }

        /// <summary>
        /// This stub takes both sizes straight from the specs and ignores their modes, and it never
        /// calls an onMeasure. On Android, measuring calls onMeasure, and the default there uses
        /// the view's suggested minimum size for an Unspecified spec.
        /// </summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            MeasuredWidth = MeasureSpec.GetSize(widthMeasureSpec);
            MeasuredHeight = MeasureSpec.GetSize(heightMeasureSpec);
        }

        public void Layout(int l, int t, int r, int b)
        {
            Top = t;
            Width = r - l;
            Height = b - t;
        }

        /// <summary>
        /// This stub always reports (0, 0), whereas Android fills in the view's actual position on
        /// the screen.
        /// </summary>
        public void GetLocationOnScreen(int[] location)
        {
            location[0] = 0;
            location[1] = 0;
        }

        /// <summary>
        /// The body is empty in this stub, whereas Android sets the view's background to the given
        /// drawable.
        /// </summary>
        public void SetBackgroundResource(int resid)
        {
        }

        /// <summary>
        /// The body is empty in this stub, whereas Android changes how the view is rendered.
        /// </summary>
        public void SetLayerType(LayerType layerType, Paint paint)
        {
        }

        public bool Post(Action action)
        {
            Host.Post(action);
            return true;
        }

        public static View Inflate(Context context, int resource, ViewGroup root)
        {
            return LayoutInflater.From(context).Inflate(resource, root);
        }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            return false;
        }

        protected virtual void DispatchDraw(Canvas canvas)
        {
        }

        internal bool Clickable
        {
            get { return myClick != null; }
        }

        // A tap: what the view does first (a check box toggles), then the click listeners.
        internal virtual void PerformClick()
        {
            if (myClick != null)
            {
                myClick(this, EventArgs.Empty);
            }
        }

        // The XML attributes every view reads.
        internal virtual void ReadAttributes(XmlAttributes attrs)
        {
            string value = attrs["id"];
            if (value != null)
            {
                Id = XmlAttributes.IdOf(value);
            }
            switch (attrs["visibility"])
            {
                case "invisible":
                    myVisibility = ViewStates.Invisible;
                    break;
                case "gone":
                    myVisibility = ViewStates.Gone;
                    break;
            }
            if (attrs["enabled"] == "false")
            {
                Enabled = false;
            }
            if (attrs["focusable"] != null)
            {
                Focusable = attrs["focusable"] == "true";
            }
            if (attrs["focusableInTouchMode"] != null)
            {
                FocusableInTouchMode = attrs["focusableInTouchMode"] == "true";
            }
            LayoutGravity = attrs["layout_gravity"];
            LayoutParameters = new ViewGroup.LayoutParams(XmlAttributes.Size(attrs["layout_width"]), XmlAttributes.Size(attrs["layout_height"]));
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus)
            {
                HasFocus = hasFocus;
            }

            public bool HasFocus { get; private set; }
        }

        public static class MeasureSpec
        {
            public static MeasureSpecMode GetMode(int measureSpec)
            {
                return (MeasureSpecMode)(measureSpec & unchecked((int)0xC0000000));
            }

            public static int GetSize(int measureSpec)
            {
                return measureSpec & 0x3FFFFFFF;
            }

            public static int MakeMeasureSpec(int size, MeasureSpecMode mode)
            {
                return (size & 0x3FFFFFFF) | (int)mode;
            }
        }
    }

    public abstract class ViewGroup : View
    {
        internal readonly List<View> ChildList = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs)
        {
        }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal override IEnumerable<View> Children
        {
            get { return ChildList; }
        }

        public int ChildCount
        {
            get { return ChildList.Count; }
        }

        public View GetChildAt(int index)
        {
            return index >= 0 && index < ChildList.Count ? ChildList[index] : null;
        }

        public void AddView(View child)
        {
            if (child.Parent != null)
            {
                throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            }
            ChildList.Add(child);
            child.Parent = this;
            Host.RequestLayout();
        }

        internal void RemoveView(View child)
        {
            if (ChildList.Remove(child))
            {
                child.Parent = null;
                foreach (var focus in Host.Focus.Where(f => f.Value == child || f.Value.IsInside(child)).ToList())
                {
                    Host.Focus.Remove(focus.Key);
                }
            }
        }

        internal void RemoveAllViews()
        {
            foreach (View child in ChildList.ToList())
            {
                RemoveView(child);
            }
        }

        // Whether a child shows on screen while visible (a closed drawer does not).
        internal virtual bool Shows(View child)
        {
            return true;
        }

        /// <summary>
        /// This stub draws nothing and returns false, whereas Android draws the child onto the
        /// canvas.
        /// </summary>
        protected virtual bool DrawChild(Canvas canvas, View child, long drawingTime)
        {
            return false;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int FillParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            /// <summary>
            /// This stub keeps no margins, whereas Android stores the four margins for the parent's
            /// layout.
            /// </summary>
            public void SetMargins(int left, int top, int right, int bottom)
            {
            }
        }
    }

    internal static class ViewTree
    {
        internal static bool IsInside(this View view, View ancestor)
        {
            for (View parent = view.Parent; parent != null; parent = parent.Parent)
            {
                if (parent == ancestor)
                {
                    return true;
                }
            }
            return false;
        }

        // Visible on screen: it and every group above it visible and shown.
        internal static bool IsShown(this View view)
        {
            for (; view != null; view = view.Parent)
            {
                if (view.Visibility != ViewStates.Visible || (view.Parent != null && !view.Parent.Shows(view)))
                {
                    return false;
                }
            }
            return true;
        }
    }

    // The attributes of a layout element, by name without the android: prefix.
    internal sealed class XmlAttributes : IAttributeSet
    {
        readonly XElement myElement;

        internal XmlAttributes(XElement element)
        {
            myElement = element;
        }

        internal string this[string name]
        {
            get
            {
                XAttribute attribute = myElement.Attributes().FirstOrDefault(a => a.Name.LocalName == name);
                return attribute == null ? null : attribute.Value;
            }
        }

        internal void ApplyTo(View view)
        {
            view.ReadAttributes(this);
        }

        internal static int IdOf(string value)
        {
            int slash = value.IndexOf('/');
            string name = value.Substring(slash + 1);
            return AppRes.Id("Id", value.StartsWith("@android:", StringComparison.Ordinal) ? "android:" + name : name);
        }

        internal static int Size(string value)
        {
            if (value == null || value == "wrap_content")
            {
                return ViewGroup.LayoutParams.WrapContent;
            }
            if (value == "match_parent" || value == "fill_parent")
            {
                return ViewGroup.LayoutParams.MatchParent;
            }
            float number;
            string digits = new string(value.TakeWhile(c => char.IsDigit(c) || c == '.').ToArray());
            float.TryParse(digits, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number);
            // Converts dp with a fixed factor of 3, whereas Android scales by the display's
            // density: "16dp" gives 16 * 3 + 0.5 = 48.5, so 48 pixels here.
            return value.EndsWith("dp", StringComparison.Ordinal) || value.EndsWith("dip", StringComparison.Ordinal) ? (int)(number * 3 + 0.5f) : (int)number;
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        static readonly Dictionary<string, Type> theTypes = new Dictionary<string, Type>();
        readonly Context myContext;

        internal LayoutInflater(Context context)
        {
            myContext = context;
        }

        public static LayoutInflater From(Context context)
        {
            return (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        // Builds the views of Resources/layout/<name>.xml, <name> being the layout's field in the
        // app's Resource.Layout.
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            if (resource == Android.Resource.Layout.SimpleListItem1)
            {
                var text = new Android.Widget.TextView(myContext) { Id = Android.Resource.Id.Text1 };
                return Attach(text, root, attachToRoot);
            }
            string name = AppRes.Name("Layout", resource);
            if (name == null)
            {
                throw new InvalidOperationException(string.Format("Resource ID #0x{0:x} is not a layout of the app", resource));
            }
            XElement element = AppRes.File("layout", name);
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                {
                    throw new InvalidOperationException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                }
                AddChildren(element, root);
                return root;
            }
            return Attach(Create(element), root, attachToRoot);
        }

        static View Attach(View view, ViewGroup root, bool attachToRoot)
        {
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        void AddChildren(XElement element, ViewGroup parent)
        {
            foreach (XElement child in element.Elements())
            {
                if (child.Name.LocalName == "requestFocus")
                {
                    continue;
                }
                View view = Create(child);
                if (parent == null)
                {
                    throw new InvalidOperationException(string.Format("<{0}> holds views but is no ViewGroup", element.Name.LocalName));
                }
                parent.AddView(view);
            }
        }

        View Create(XElement element)
        {
            string name = element.Name.LocalName;
            var attrs = new XmlAttributes(element);
            if (name == "include")
            {
                string layout = attrs["layout"];
                View included = Inflate(AppRes.Id("Layout", layout.Substring(layout.IndexOf('/') + 1)), null, false);
                if (attrs["id"] != null)
                {
                    included.Id = XmlAttributes.IdOf(attrs["id"]);
                }
                if (attrs["visibility"] != null)
                {
                    included.ReadAttributes(attrs);
                }
                return included;
            }
            Type type = TypeOf(name);
            View view;
            if (type == null)
            {
                view = element.HasElements ? (View)new Android.Widget.FrameLayout(myContext) : new View(myContext);
                view.XmlName = name.Substring(name.LastIndexOf('.') + 1);
                attrs.ApplyTo(view);
            }
            else
            {
                try
                {
                    ConstructorInfo withAttrs = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
                    if (withAttrs != null)
                    {
                        view = (View)withAttrs.Invoke(new object[] { myContext, attrs });
                    }
                    else
                    {
                        view = (View)Activator.CreateInstance(type, myContext);
                        attrs.ApplyTo(view);
                    }
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    throw;
                }
            }
            AddChildren(element, view as ViewGroup);
            return view;
        }

        // The class of a layout element: an Android widget by short name, else the class of that
        // full name (the case of its namespace aside) in the stand-in or the app.
        static Type TypeOf(string name)
        {
            Type type;
            if (theTypes.TryGetValue(name, out type))
            {
                return type;
            }
            Assembly android = typeof(View).Assembly;
            if (name.IndexOf('.') < 0)
            {
                type = new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }.Select(p => android.GetType(p + name)).FirstOrDefault(t => t != null && t.IsPublic);
            }
            else
            {
                IEnumerable<Type> types = android.GetExportedTypes().Concat(AppRes.App == null ? Type.EmptyTypes : AppRes.TypesOf(AppRes.App)).Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract);
                type = types.FirstOrDefault(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase))
                    ?? types.FirstOrDefault(t => t.Assembly != android && t.Name == name.Substring(name.LastIndexOf('.') + 1));
            }
            if (type != null && !typeof(View).IsAssignableFrom(type))
            {
                type = null;
            }
            theTypes[name] = type;
            return type;
        }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        Java.Lang.ICharSequence TitleFormatted { get; }
        IMenuItem SetVisible(bool visible);
    }

    public interface IMenu
    {
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        void RemoveGroup(int groupId);
        void RemoveItem(int id);
        int Size();
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        internal int GroupId;
        internal string Title;
        internal bool Visible = true;
        internal int Order;

        internal MenuItem(int id)
        {
            ItemId = id;
        }

        public int ItemId { get; private set; }

        public Java.Lang.ICharSequence TitleFormatted
        {
            get { return new Java.Lang.JavaString(Title); }
        }

        public IMenuItem SetVisible(bool visible)
        {
            Visible = visible;
            return this;
        }
    }

    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        internal readonly List<MenuItem> Items = new List<MenuItem>();

        internal Menu(Context context)
        {
        }

        public IMenuItem FindItem(int id)
        {
            return Items.FirstOrDefault(i => i.ItemId == id);
        }

        public IMenuItem GetItem(int index)
        {
            return Items[index];
        }

        public void RemoveGroup(int groupId)
        {
            Items.RemoveAll(i => i.GroupId == groupId);
        }

        public void RemoveItem(int id)
        {
            Items.RemoveAll(i => i.ItemId == id);
        }

        public int Size()
        {
            return Items.Count;
        }

        internal void Add(MenuItem item)
        {
            int at = Items.FindLastIndex(i => i.Order <= item.Order) + 1;
            Items.Insert(at, item);
        }
    }

    // Reads Resources/menu/<name>.xml: its <item>s, within <group>s or not.
    public class MenuInflater : Java.Lang.Object
    {
        internal MenuInflater(Context context)
        {
        }

        public void Inflate(int menuRes, IMenu menu)
        {
            string name = AppRes.Name("Menu", menuRes);
            if (name == null)
            {
                throw new InvalidOperationException(string.Format("Resource ID #0x{0:x} is not a menu of the app", menuRes));
            }
            var target = (Menu)menu;
            XElement root = AppRes.File("menu", name);
            foreach (XElement element in root.Elements().SelectMany(e => e.Name.LocalName == "group" ? e.Elements() : new[] { e }).Where(e => e.Name.LocalName == "item"))
            {
                var attrs = new XmlAttributes(element);
                var groupAttrs = element.Parent.Name.LocalName == "group" ? new XmlAttributes(element.Parent) : null;
                int order;
                int.TryParse(attrs["orderInCategory"], out order);
                target.Add(new MenuItem(attrs["id"] == null ? 0 : XmlAttributes.IdOf(attrs["id"]))
                {
                    GroupId = groupAttrs == null || groupAttrs["id"] == null ? 0 : XmlAttributes.IdOf(groupAttrs["id"]),
                    Title = AppRes.Value(attrs["title"]),
                    Visible = attrs["visible"] != "false" && (groupAttrs == null || groupAttrs["visible"] != "false"),
                    Order = order,
                });
            }
        }
    }

    public class Window : Java.Lang.Object
    {
        internal Window()
        {
        }

        public WindowManagerLayoutParams Attributes { get; } = new WindowManagerLayoutParams();

        /// <summary>
        /// The bodies of this method and the next two are empty in this stub, whereas Android
        /// applies the window flags, the status bar color and the soft input mode to the window.
        /// </summary>
        public void AddFlags(WindowManagerFlags flags)
        {
        }

        public void SetStatusBarColor(Color color)
        {
        }

        public void SetSoftInputMode(SoftInput mode)
        {
        }

        public void SetLayout(int width, int height)
        {
            Attributes.Width = width;
            Attributes.Height = height;
        }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent)
        {
        }
    }

    public enum Keycode
    {
        Back = 4,
        Num0 = 7, Num1 = 8, Num2 = 9, Num3 = 10, Num4 = 11, Num5 = 12, Num6 = 13, Num7 = 14, Num8 = 15, Num9 = 16,
        Period = 56,
        Enter = 66,
        Del = 67,
        Minus = 69,
    }

    public class KeyEvent : Java.Lang.Object
    {
        public static string KeyCodeToString(Keycode keyCode)
        {
            string name = keyCode.ToString();
            if (name.Length == 4 && name.StartsWith("Num", StringComparison.Ordinal))
            {
                name = name.Substring(3);
            }
            return "KEYCODE_" + name.ToUpperInvariant();
        }
    }

    [Flags]
    public enum SoftInput
    {
        StateHidden = 2,
        StateVisible = 4,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        DrawsSystemBarBackgrounds = int.MinValue,
    }

    public enum WindowFeatures
    {
        Progress = 2,
        IndeterminateProgress = 5,
    }

    [Flags]
    public enum GravityFlags
    {
        Start = 8388611,
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824,
        AtMost = int.MinValue,
    }

    public enum LayerType
    {
        None = 0,
        Software = 1,
        Hardware = 2,
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        ImeNull = 0,
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6,
        Previous = 7,
    }

    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2,
    }

    // The soft keyboard: the phone types through the device, so hiding it changes nothing.
    public class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager()
        {
        }

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            return windowToken != null;
        }
    }
}

namespace Android.Views.Animations
{
    // The app imports the namespace and uses nothing from it.
    internal static class Placeholder
    {
    }
}
