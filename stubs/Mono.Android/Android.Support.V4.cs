// Stand-in for the Android platform API (Mono.Android): the support library v4 - fragments and their
// manager and transactions, dialog fragments, the drawer layout and its action bar toggle, and the
// file provider.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    /// <summary>
    /// Imitates the support library's fragments on top of the host's activity lifecycle. A
    /// FragmentTransaction records add, replace and remove steps, and Commit hands it to its
    /// FragmentManager. The manager runs pending transactions on a later turn of the UI thread or
    /// when the activity changes state, and keeps back-stack entries so they can be undone in
    /// reverse. Through Bring it raises each added fragment to the activity's state number (1
    /// created, 2 started, 3 resumed), and the activity's start, resume, stop and destroy drive
    /// MoveTo and Detach. Dialog fragments live in a Dialog instead of a container, and dismissing
    /// the dialog removes them. The drawer toggle opens and closes a DrawerLayout's drawer, which
    /// is shown only while open.
    /// </summary>
    public static class ActivityCompat
    {
        // Android 5.1 asks the user nothing: the permissions were granted at install.
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
        }
    }

    public class Fragment : Java.Lang.Object
    {
        internal string Tag;
        internal int ContainerId;
        internal int State;
        internal View View;
        internal FragmentManager Manager;

        public Fragment()
        {
        }

        public FragmentActivity Activity { get; internal set; }

        public Resources Resources
        {
            get { return Resources.Instance; }
        }

        public bool HasOptionsMenu { get; set; }

        public bool RetainInstance { get; set; }

        public void StartActivity(Intent intent)
        {
            Activity.StartActivity(intent);
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnViewStateRestored(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
        }

        public virtual void OnPrepareOptionsMenu(IMenu menu)
        {
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        // Created with its view in the container, as the transaction runs.
        internal virtual void PerformCreate()
        {
            OnCreate(null);
            ViewGroup container = null;
            if (ContainerId != 0)
            {
                container = Activity.FindViewById(ContainerId) as ViewGroup;
                if (container == null)
                {
                    throw new ArgumentException(string.Format("No view found for id 0x{0:x} ({1}) for fragment {2}", ContainerId, AppRes.Name("Id", ContainerId), GetType().Name));
                }
            }
            View = OnCreateView(Activity.LayoutInflater, container, null);
            if (View != null && container != null)
            {
                container.AddView(View);
            }
            OnActivityCreated(null);
            OnViewStateRestored(null);
        }

        internal virtual void PerformRemove()
        {
            if (View != null && View.Parent != null)
            {
                View.Parent.RemoveView(View);
            }
            View = null;
            State = 0;
            OnDestroy();
        }
    }

    public class DialogFragment : Fragment
    {
        public Android.App.Dialog Dialog { get; private set; }

        public virtual Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return new Android.App.Dialog(Activity);
        }

        public override void OnStart()
        {
            base.OnStart();
            if (Dialog != null)
            {
                Dialog.Show();
            }
        }

        public void Show(FragmentManager manager, string tag)
        {
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public int Show(FragmentTransaction transaction, string tag)
        {
            return transaction.Add(this, tag).Commit();
        }

        public void Dismiss()
        {
            if (Dialog != null)
            {
                Dialog.Dismiss();
            }
            else if (Manager != null)
            {
                Manager.Forget(this);
            }
        }

        // The dialog comes from OnCreateDialog; a view from OnCreateView becomes its content.
        internal override void PerformCreate()
        {
            OnCreate(null);
            Dialog = OnCreateDialog(null);
            Dialog.Dismissed = () => Manager.Forget(this);
            View = OnCreateView(Activity.LayoutInflater, null, null);
            if (View != null)
            {
                Dialog.SetContentView(View);
            }
            OnActivityCreated(null);
            OnViewStateRestored(null);
        }

        internal override void PerformRemove()
        {
            Android.App.Dialog dialog = Dialog;
            if (dialog != null)
            {
                dialog.Dismissed = null;
                dialog.Dismiss();
            }
            base.PerformRemove();
        }
    }

    public class FragmentActivity : Android.App.Activity
    {
        FragmentManager myManager;

        public FragmentManager SupportFragmentManager
        {
            get { return myManager ?? (myManager = new FragmentManager(this)); }
        }

        protected override void OnStart()
        {
            base.OnStart();
            SupportFragmentManager.MoveTo(2);
        }

        public override void OnBackPressed()
        {
            if (!SupportFragmentManager.PopBackStack())
            {
                base.OnBackPressed();
            }
        }

        internal override IEnumerable<Fragment> MenuFragments
        {
            get { return SupportFragmentManager.Added.Where(f => f.HasOptionsMenu && f.State > 0).ToList(); }
        }

        internal override void PerformResume()
        {
            SupportFragmentManager.MoveTo(3);
            base.PerformResume();
        }

        internal override void PerformStop()
        {
            SupportFragmentManager.MoveTo(1);
            base.PerformStop();
        }

        internal override void PerformDestroy()
        {
            foreach (Fragment fragment in SupportFragmentManager.Added.ToList())
            {
                SupportFragmentManager.Detach(fragment);
            }
            base.PerformDestroy();
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity myActivity;
        internal readonly List<Fragment> Added = new List<Fragment>();
        readonly List<FragmentTransaction> myPending = new List<FragmentTransaction>();
        readonly List<FragmentTransaction> myBackStack = new List<FragmentTransaction>();
        int myState = 1;

        internal FragmentManager(FragmentActivity activity)
        {
            myActivity = activity;
        }

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(this);
        }

        public Fragment FindFragmentByTag(string tag)
        {
            return Added.LastOrDefault(f => f.Tag == tag);
        }

        // A committed transaction runs on the next turn of the UI thread (or when the activity
        // starts), as Android does.
        internal int Enqueue(FragmentTransaction transaction)
        {
            myPending.Add(transaction);
            Host.Post(Run);
            return transaction.OnBackStack ? myBackStack.Count + myPending.Count(t => t.OnBackStack) - 1 : -1;
        }

        void Run()
        {
            while (myPending.Count > 0 && !myActivity.Finishing)
            {
                FragmentTransaction transaction = myPending[0];
                myPending.RemoveAt(0);
                transaction.Run();
                if (transaction.OnBackStack)
                {
                    myBackStack.Add(transaction);
                }
            }
        }

        internal void MoveTo(int state)
        {
            myState = state;
            Run();
            foreach (Fragment fragment in Added.ToList())
            {
                Bring(fragment);
            }
        }

        internal void Attach(Fragment fragment, int containerId, string tag)
        {
            if (containerId != 0)
            {
                foreach (Fragment old in Added.Where(f => f.ContainerId == containerId).ToList())
                {
                    Detach(old);
                }
            }
            fragment.Activity = myActivity;
            fragment.Manager = this;
            fragment.ContainerId = containerId;
            fragment.Tag = tag;
            Added.Add(fragment);
            Bring(fragment);
            if (fragment.HasOptionsMenu)
            {
                myActivity.InvalidateOptionsMenu();
            }
        }

        // Moves a fragment up to the state of its activity.
        void Bring(Fragment fragment)
        {
            if (!Added.Contains(fragment))
            {
                return;
            }
            // Going down only lowers the number: no pause or stop callback runs, whereas the
            // support library calls a fragment's OnPause and OnStop when its activity pauses and
            // stops.
            if (fragment.State > myState)
            {
                fragment.State = myState;
            }
            if (fragment.State < 1)
            {
                fragment.State = 1;
                fragment.PerformCreate();
            }
            if (fragment.State < 2 && myState >= 2)
            {
                fragment.State = 2;
                fragment.OnStart();
            }
            if (fragment.State < 3 && myState >= 3)
            {
                fragment.State = 3;
                fragment.OnResume();
            }
        }

        internal void Forget(Fragment fragment)
        {
            FragmentTransaction entry = myBackStack.LastOrDefault(t => t.Adds(fragment));
            if (entry != null)
            {
                myBackStack.Remove(entry);
                entry.Reverse();
            }
            else
            {
                Detach(fragment);
            }
        }

        internal void Detach(Fragment fragment)
        {
            if (Added.Remove(fragment))
            {
                fragment.PerformRemove();
                if (fragment.HasOptionsMenu)
                {
                    myActivity.InvalidateOptionsMenu();
                }
            }
        }

        internal bool PopBackStack()
        {
            if (myBackStack.Count == 0)
            {
                return false;
            }
            FragmentTransaction entry = myBackStack[myBackStack.Count - 1];
            myBackStack.RemoveAt(myBackStack.Count - 1);
            entry.Reverse();
            return true;
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager myManager;
        readonly List<Tuple<bool, int, Fragment, string>> myOps = new List<Tuple<bool, int, Fragment, string>>();
        bool myCommitted;
        internal bool OnBackStack;

        internal FragmentTransaction(FragmentManager manager)
        {
            myManager = manager;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            myOps.Add(Tuple.Create(true, containerViewId, fragment, tag));
            return this;
        }

        internal FragmentTransaction Add(Fragment fragment, string tag)
        {
            myOps.Add(Tuple.Create(true, 0, fragment, tag));
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            myOps.Add(Tuple.Create(false, 0, fragment, (string)null));
            return this;
        }

        public FragmentTransaction AddToBackStack(string name)
        {
            // The name is ignored; the support library keeps it so that the back stack can be
            // popped by name.
            OnBackStack = true;
            return this;
        }

        public int Commit()
        {
            if (myCommitted)
            {
                throw new InvalidOperationException("commit already called");
            }
            myCommitted = true;
            return myManager.Enqueue(this);
        }

        internal bool Adds(Fragment fragment)
        {
            return myOps.Any(o => o.Item1 && o.Item3 == fragment);
        }

        internal void Run()
        {
            foreach (var op in myOps)
            {
                if (op.Item1)
                {
                    myManager.Attach(op.Item3, op.Item2, op.Item4);
                }
                else
                {
                    myManager.Detach(op.Item3);
                }
            }
        }

        // Undone from the back stack: what it added goes, what it removed comes back.
        internal void Reverse()
        {
            foreach (var op in Enumerable.Reverse(myOps))
            {
                if (op.Item1)
                {
                    // Undoing a replace only detaches the new fragment: the fragments it pushed
                    // out of the container are not brought back, whereas popping the support
                    // library's back stack restores them.
                    myManager.Detach(op.Item3);
                }
                else
                {
                    myManager.Attach(op.Item3, op.Item3.ContainerId, op.Item3.Tag);
                }
            }
        }
    }

    public class NotificationCompat : Java.Lang.Object
    {
        NotificationCompat()
        {
        }
    }

    public class ActionBarDrawerToggle : Java.Lang.Object, Android.Support.V4.Widget.DrawerLayout.IDrawerListener
    {
        readonly Android.Support.V4.Widget.DrawerLayout myDrawer;

        public ActionBarDrawerToggle(Android.App.Activity activity, Android.Support.V4.Widget.DrawerLayout drawerLayout, int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            myDrawer = drawerLayout;
        }

        public virtual void OnDrawerClosed(View drawerView)
        {
        }

        public virtual void OnDrawerOpened(View drawerView)
        {
        }

        public virtual void OnDrawerSlide(View drawerView, float slideOffset)
        {
        }

        public virtual void OnDrawerStateChanged(int newState)
        {
        }

        public void SyncState()
        {
        }

        public void OnConfigurationChanged(Configuration newConfig)
        {
        }

        // The Up button opens the drawer, or closes it when open.
        public bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item == null || item.ItemId != Android.Resource.Id.Home)
            {
                return false;
            }
            View drawer = myDrawer.Drawer;
            if (drawer != null)
            {
                if (myDrawer.IsDrawerOpen(drawer))
                {
                    myDrawer.CloseDrawer(drawer);
                }
                else
                {
                    myDrawer.OpenDrawer(drawer);
                }
            }
            return true;
        }
    }
}

namespace Android.Support.V4.Widget
{
    using View = Android.Views.View;

    // Its drawer is the child with a start, left, end or right layout_gravity; it shows only while
    // open.
    public class DrawerLayout : ViewGroup
    {
        readonly HashSet<View> myOpen = new HashSet<View>();
        IDrawerListener myListener;

        public DrawerLayout(Context context) : base(context)
        {
        }

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal View Drawer
        {
            get { return ChildList.FirstOrDefault(IsDrawer); }
        }

        static bool IsDrawer(View child)
        {
            string gravity = child.LayoutGravity ?? "";
            return new[] { "start", "left", "end", "right" }.Any(gravity.Contains);
        }

        internal override bool Shows(View child)
        {
            return !IsDrawer(child) || myOpen.Contains(child);
        }

        public void CloseDrawer(View drawerView)
        {
            if (myOpen.Remove(drawerView) && myListener != null)
            {
                myListener.OnDrawerClosed(drawerView);
            }
        }

        internal void OpenDrawer(View drawerView)
        {
            if (myOpen.Add(drawerView))
            {
                Host.RequestLayout();
                if (myListener != null)
                {
                    myListener.OnDrawerOpened(drawerView);
                }
            }
        }

        public bool IsDrawerOpen(View drawer)
        {
            return myOpen.Contains(drawer);
        }

        public void SetDrawerListener(IDrawerListener listener)
        {
            myListener = listener;
        }

        public void SetDrawerShadow(int resId, int gravity)
        {
        }

        public interface IDrawerListener
        {
            void OnDrawerClosed(View drawerView);
            void OnDrawerOpened(View drawerView);
            void OnDrawerSlide(View drawerView, float slideOffset);
            void OnDrawerStateChanged(int newState);
        }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        // The phone runs Android 5.1: every permission the manifest asks for is granted at install.
        public static Android.Content.PM.Permission CheckSelfPermission(Context context, string permission)
        {
            // The permission argument is ignored, so even a permission the manifest does not
            // declare gives Granted, where Android returns Denied.
            return Android.Content.PM.Permission.Granted;
        }
    }

    public class FileProvider : Java.Lang.Object
    {
        // A content uri for the file: files on the shared storage under "external_files", others
        // under "root".
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            // The roots are fixed names here; the real FileProvider takes them from the provider's
            // paths XML and throws an IllegalArgumentException for a file under no configured
            // root.
            string path = Path.GetFullPath(file.Path);
            string storage = Path.GetFullPath(Android.OS.Environment.ExternalStorageDirectory.Path) + Path.DirectorySeparatorChar;
            string tail = path.StartsWith(storage, StringComparison.Ordinal) ? "external_files/" + path.Substring(storage.Length) : "root" + path;
            return Android.Net.Uri.Parse("content://" + authority + "/" + tail);
        }
    }
}

namespace Android.Support.V4.View
{
    // The app imports the namespace and uses nothing from it.
    internal static class Placeholder
    {
    }
}
