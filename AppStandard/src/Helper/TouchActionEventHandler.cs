/*
 * Declares the touch event delegate and the six touch phases it reports.
 */
namespace AppStandard.Helper
{
    public delegate void TouchActionEventHandler(object sender, TouchActionEventArgs args);

    public enum TouchActionType
    {
        Entered,
        Pressed,
        Moved,
        Released,
        Exited,
        Cancelled
    }
}
