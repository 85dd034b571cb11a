using Autofac;
using Formula.View.Core;
using ReactiveUI;
using Splat;

namespace ZalvoMex.Composition
{
    /// <summary>
    /// The WPF half of the app's registrations: navigation, the windows and views (each as the
    /// IViewFor of its view model, where ReactiveUI's view locator looks) and the view models.
    /// </summary>
    public static class ViewRegistrations
    {
        public static ContainerBuilder RegisterViews(this ContainerBuilder builder)
        {
            builder.Register(c => new NavigateService(c.Resolve<IReadonlyDependencyResolver>(), c.Resolve<Formula.Services.Log.Handlers.ILogHandler>()))
                   .As<INavigateService>().SingleInstance();
            // Messages show in a new message box window each time.
            builder.RegisterType<ZalvoMex.Services.Dialog.DialogMessageService>().As<ZalvoMex.Services.Dialog.IDialogMessageService>().SingleInstance();

            var assembly = typeof(ViewRegistrations).Assembly;
            builder.RegisterAssemblyTypes(assembly)
                   .Where(t => t.IsClosedTypeOf(typeof(IViewFor<>)))
                   .AsClosedTypesOf(typeof(IViewFor<>));
            builder.RegisterAssemblyTypes(assembly)
                   .Where(t => typeof(NGPViewModelBase).IsAssignableFrom(t))
                   .AsSelf();

            return builder;
        }
    }
}
