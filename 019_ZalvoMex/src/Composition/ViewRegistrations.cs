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
            // The tray icon shows the program file's own icon; its menu offers the error report when the config names its storage.
            builder.Register(c => new ZalvoMex.Services.SystemTrayService(c.Resolve<AppManager>(), c.Resolve<ZalvoMex.Handlers.MaintenanceRoleCheckHandler>(),
                       c.Resolve<Formula.Services.Log.Handlers.ILogHandler>(), System.Drawing.Icon.ExtractAssociatedIcon(typeof(ViewRegistrations).Assembly.Location),
                       c.Resolve<Formula.Data.Launcher.LauncherAppConfig>()))
                   .As<ZalvoMex.Services.ISystemTrayService>().SingleInstance();
            // The embedded browsers (WPF controls), kept by name, and what loads and steers them.
            builder.RegisterType<ZalvoMex.Cef.ChromiumWebBrowserManager>().SingleInstance();
            builder.RegisterType<ZalvoMex.Services.WebService.WebContentsProvider>().SingleInstance();
            builder.RegisterType<ZalvoMex.Services.WebService.WebContentsLoader>().As<ZalvoMex.Services.WebService.IWebContentsLoader>().SingleInstance();
            builder.RegisterType<ZalvoMex.Services.WebService.WebContentsController>().As<ZalvoMex.Services.WebService.IWebContentsController>().SingleInstance();

            // The real view of each view model: a view class that other views derive from (the
            // Views/Bases classes, with no XAML) is not registered, or it could win over its view.
            var assembly = typeof(ViewRegistrations).Assembly;
            var baseTypes = new System.Collections.Generic.HashSet<System.Type>(System.Linq.Enumerable.Select(assembly.GetTypes(), t => t.BaseType));
            builder.RegisterAssemblyTypes(assembly)
                   .Where(t => t.IsClosedTypeOf(typeof(IViewFor<>)) && !baseTypes.Contains(t))
                   .AsClosedTypesOf(typeof(IViewFor<>));

            builder.RegisterAssemblyTypes(assembly)
                   .Where(t => typeof(NGPViewModelBase).IsAssignableFrom(t))
                   .AsSelf();
            // The dialog library is a stand-in with no service: the general settings page holds one
            // and calls none of its members.
            builder.RegisterType<ZalvoMex.ViewModels.Settings.GeneralSettingViewModel>()
                   .WithParameter(TypedParameter.From<MvvmDialogs.IDialogService>(null));
            // The front views over the main shell show the same view models the start hands the
            // front view controller.
            builder.RegisterType<ZalvoMex.ViewModels.TutorialViewModel>().SingleInstance();
            builder.RegisterType<ZalvoMex.ViewModels.BetaGuideViewModel>().SingleInstance();
            builder.RegisterType<ZalvoMex.ViewModels.FrontBannerViewModel>().SingleInstance();

            return builder;
        }
    }
}
