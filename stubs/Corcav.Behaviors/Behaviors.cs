// Stand-in for the Corcav.Behaviors package (not served here): only the members AppStandard calls.
// Interaction.Behaviors attaches a BehaviorCollection to a view; each EventToCommand in it
// follows the view's BindingContext and runs its Command when the named event of the view fires.
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace Corcav.Behaviors
{
    public static class Interaction
    {
        public static readonly BindableProperty BehaviorsProperty =
            BindableProperty.CreateAttached("Behaviors", typeof(BehaviorCollection), typeof(Interaction), null,
                propertyChanged: (view, oldValue, newValue) =>
                {
                    ((BehaviorCollection)oldValue)?.Attach(null);
                    ((BehaviorCollection)newValue)?.Attach(view);
                });

        public static BehaviorCollection GetBehaviors(BindableObject view)
        {
            return (BehaviorCollection)view.GetValue(BehaviorsProperty);
        }

        public static void SetBehaviors(BindableObject view, BehaviorCollection value)
        {
            view.SetValue(BehaviorsProperty, value);
        }
    }

    /// <summary>
    /// This stub's collection takes only EventToCommand items, while the package's
    /// BehaviorCollection holds behaviors of any kind.
    /// </summary>
    public class BehaviorCollection : Collection<EventToCommand>
    {
        private BindableObject associatedObject;

        internal void Attach(BindableObject view)
        {
            foreach (EventToCommand behavior in this)
            {
                behavior.Attach(view);
            }
            associatedObject = view;
        }

        protected override void InsertItem(int index, EventToCommand item)
        {
            base.InsertItem(index, item);
            item.Attach(associatedObject);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Attach(null);
            base.RemoveItem(index);
        }
    }

    public class EventToCommand : BindableObject
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommand));

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommand));

        public static readonly BindableProperty PassEventArgumentProperty =
            BindableProperty.Create(nameof(PassEventArgument), typeof(bool), typeof(EventToCommand), false);

        private BindableObject associatedObject;
        private EventInfo hookedEvent;
        private Delegate handler;

        public string EventName
        {
            get { return (string)GetValue(EventNameProperty); }
            set { SetValue(EventNameProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        // True: the event's arguments are the command parameter; false: null is.
        public bool PassEventArgument
        {
            get { return (bool)GetValue(PassEventArgumentProperty); }
            set { SetValue(PassEventArgumentProperty, value); }
        }

        internal void Attach(BindableObject view)
        {
            if (associatedObject != null)
            {
                hookedEvent.RemoveEventHandler(associatedObject, handler);
                associatedObject.BindingContextChanged -= OnBindingContextChanged;
            }
            associatedObject = view;
            if (view == null)
            {
                return;
            }
            hookedEvent = view.GetType().GetRuntimeEvent(EventName)
                ?? throw new ArgumentException("EventToCommand: " + view.GetType().Name + " has no event " + EventName);
            handler = Delegate.CreateDelegate(hookedEvent.EventHandlerType, this,
                typeof(EventToCommand).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance));
            hookedEvent.AddEventHandler(view, handler);
            view.BindingContextChanged += OnBindingContextChanged;
            BindingContext = view.BindingContext;
        }

        private void OnBindingContextChanged(object sender, EventArgs e)
        {
            BindingContext = associatedObject.BindingContext;
        }

        private void OnEvent(object sender, EventArgs e)
        {
            object parameter = PassEventArgument ? e : null;
            ICommand command = Command;
            if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}
