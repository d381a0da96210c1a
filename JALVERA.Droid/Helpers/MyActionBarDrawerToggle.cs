/*
 * Extends the support-library drawer toggle so that, after doing its own work when the drawer
 * opens or closes, it raises a C# event carrying the drawer's view. A screen subscribes to
 * DrawerOpened and DrawerClosed instead of subclassing the toggle.
 */
using System;

using Android.App;
using Android.Support.V4.Widget;
using Android.Views;

namespace JALVERA.Droid.Helpers
{
    /// <summary>
    /// The drawer toggle of the action bar, raising DrawerOpened and DrawerClosed so a screen can
    /// set its titles and menu when the drawer moves.
    /// </summary>
    public class MyActionBarDrawerToggle : Android.Support.V4.App.ActionBarDrawerToggle
    {
        public event ActionBarDrawerChangedEventHandler DrawerOpened;
        public event ActionBarDrawerChangedEventHandler DrawerClosed;

        public MyActionBarDrawerToggle(Activity pobjActivity, DrawerLayout pobjDrawerLayout, int piDrawerImage, int piOpenDrawerDescription, int piCloseDrawerDescription)
            : base(pobjActivity, pobjDrawerLayout, piDrawerImage, piOpenDrawerDescription, piCloseDrawerDescription)
        {
        }

        public override void OnDrawerOpened(View drawerView)
        {
            // The base call runs first, so the toggle's own handling is finished before any
            // subscriber reacts.
            base.OnDrawerOpened(drawerView);
            // The event is null when nothing has subscribed, so it is checked before it is raised.
            if (DrawerOpened != null)
            {
                DrawerOpened(this, new ActionBarDrawerEventArgs(drawerView));
            }
        }

        public override void OnDrawerClosed(View drawerView)
        {
            base.OnDrawerClosed(drawerView);
            if (DrawerClosed != null)
            {
                DrawerClosed(this, new ActionBarDrawerEventArgs(drawerView));
            }
        }
    }

    public class ActionBarDrawerEventArgs : EventArgs
    {
        public ActionBarDrawerEventArgs(View pobjDrawerView)
        {
            DrawerView = pobjDrawerView;
        }

        public View DrawerView { get; private set; }
    }
}
