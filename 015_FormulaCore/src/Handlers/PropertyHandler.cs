namespace Formula.Core.Handlers
{
    // 상속만을 위한 추상 클래스
    public abstract class PropertyHandler<T> : IPropertyHandler<T>, IPropertyHandler
    {
        public abstract void Handle(T newProperty);

        /// <summary>
        /// Throws InvalidCastException when the object is not a T.
        /// </summary>
        public virtual void Handle(object newProperty)
        {
            Handle((T)newProperty);
        }
    }
}
