// Stand-in for System.Windows.Interactivity's Behavior, Behavior<T>, TriggerAction, TriggerAction<T>,
// BehaviorCollection and Interaction (Blend SDK, not served here). A behavior attaches to one element:
// OnAttached runs when it is added to that element's Interaction.Behaviors, OnDetaching when removed.
using System.Collections.Specialized;
using System.Windows.Markup;
using System.Windows.Media.Animation;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactivity", "System.Windows.Interactivity")]

namespace System.Windows.Interactivity
{
    public abstract class Behavior : Animatable
    {
        private readonly Type _associatedType;

        protected Behavior(Type associatedType)
        {
            _associatedType = associatedType;
        }

        protected DependencyObject AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject == AssociatedObject)
                return;
            if (AssociatedObject != null)
                throw new InvalidOperationException("The behavior is already attached to another element.");
            if (dependencyObject != null && !_associatedType.IsInstanceOfType(dependencyObject))
                throw new InvalidOperationException($"{GetType().Name} cannot be attached to a {dependencyObject.GetType().Name}.");

            AssociatedObject = dependencyObject;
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

        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected Behavior() : base(typeof(T))
        {
        }

        protected new T AssociatedObject => (T)base.AssociatedObject;
    }

    /// <summary>An action a trigger runs; no trigger in the program attaches one, so only Invoke is declared.</summary>
    public abstract class TriggerAction : Animatable
    {
        protected abstract void Invoke(object parameter);

        protected override Freezable CreateInstanceCore() => (Freezable)Activator.CreateInstance(GetType());
    }

    public abstract class TriggerAction<T> : TriggerAction where T : DependencyObject
    {
    }

    /// <summary>The behaviors of one element; each is attached to it when added and detached when removed.</summary>
    public sealed class BehaviorCollection : FreezableCollection<Behavior>
    {
        private DependencyObject _associatedObject;

        public BehaviorCollection()
        {
            ((INotifyCollectionChanged)this).CollectionChanged += OnCollectionChanged;
        }

        internal void Attach(DependencyObject dependencyObject)
        {
            _associatedObject = dependencyObject;
            foreach (var behavior in this)
                behavior.Attach(dependencyObject);
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (_associatedObject == null)
                return;

            if (e.OldItems != null)
                foreach (Behavior behavior in e.OldItems)
                    behavior.Detach();
            if (e.NewItems != null)
                foreach (Behavior behavior in e.NewItems)
                    behavior.Attach(_associatedObject);
        }

        protected override Freezable CreateInstanceCore() => new BehaviorCollection();
    }

    public static class Interaction
    {
        private static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached(
            "ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction), new PropertyMetadata(null));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));

            if (!(obj.GetValue(BehaviorsProperty) is BehaviorCollection behaviors))
            {
                behaviors = new BehaviorCollection();
                obj.SetValue(BehaviorsProperty, behaviors);
                behaviors.Attach(obj);
            }

            return behaviors;
        }
    }
}
