/*
 * Declares the handler signature for drawer change events, taking a sender and drawer event
 * arguments.
 */
namespace JALVERA.Droid.Helpers
{
    public delegate void ActionBarDrawerChangedEventHandler(object s, ActionBarDrawerEventArgs e);
}
