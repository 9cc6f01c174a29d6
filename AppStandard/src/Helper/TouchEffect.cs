/*
 * A routing effect that platform code resolves by the name passed to its base constructor.
 * Platform handlers call OnTouchAction, which raises TouchAction with the element as sender. The
 * arguments carry the pointer ID, phase, location and whether the pointer is in contact.
 */
using Xamarin.Forms;
using System;

namespace AppStandard.Helper
{
    public class TouchEffect : RoutingEffect
    {
        public event TouchActionEventHandler TouchAction;
        /// <summary>
        /// This name must match the one under which the platform effect is exported, or the effect
        /// is never attached.
        /// </summary>
        public TouchEffect() : base("XamarinDocs.TouchEffect")
        {
        }

        public bool Capture { get; set; }

        public void OnTouchAction(Element element, TouchActionEventArgs args)
        {
            // Does nothing when no handler is attached.
            TouchAction?.Invoke(element, args);
        }
    }

    public class TouchActionEventArgs : EventArgs
    {
        public TouchActionEventArgs(long id, TouchActionType type, Point location, bool isInContact)
        {
            Id = id;
            Type = type;
            Location = location;
            IsInContact = isInContact;
        }

        public long Id { private set; get; }

        public TouchActionType Type { private set; get; }

        public Point Location { private set; get; }

        public bool IsInContact { private set; get; }
    }

}
