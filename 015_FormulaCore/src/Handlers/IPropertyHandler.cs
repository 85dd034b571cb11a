namespace Formula.Core.Handlers
{
    public interface IPropertyHandler
    {
        void Handle(object newProperty);
    }

    public interface IPropertyHandler<in T>
    {
        void Handle(T newProperty);
    }
}
