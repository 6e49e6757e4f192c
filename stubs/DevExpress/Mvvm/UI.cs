// Stand-in for DevExpress.Mvvm.UI: the event-args converter base and the interactivity behavior base.
using System.Windows;

namespace DevExpress.Mvvm.UI
{
    public interface IEventArgsConverter
    {
        object Convert(object sender, object args);
    }

    public abstract class EventArgsConverterBase<TArgs> : IEventArgsConverter
    {
        object IEventArgsConverter.Convert(object sender, object args)
        {
            return args is TArgs typedArgs ? Convert(sender, typedArgs) : null;
        }

        protected abstract object Convert(object sender, TArgs args);
    }
}

namespace DevExpress.Mvvm.UI.Interactivity
{
    /// <summary>
    /// A plain class with Attach and Detach, not a DependencyObject as in DevExpress, so it cannot
    /// be attached through Interaction.Behaviors in XAML.
    /// </summary>
    public abstract class Behavior<T> where T : DependencyObject
    {
        protected T AssociatedObject { get; private set; }

        public void Attach(T associatedObject)
        {
            AssociatedObject = associatedObject;
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }
}
