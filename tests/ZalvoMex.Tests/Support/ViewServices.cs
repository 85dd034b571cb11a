using System;
using System.Linq;
using Autofac;
using Autofac.Core.Resolving.Pipeline;
using Formula.View.Core;
using ZalvoMex.Services;
using ZalvoMex.Services.Dialog;

namespace ZalvoMex.Tests.Support
{
    internal static class ViewServices
    {
        /// <summary>
        /// The screen services come from the views (WPF), which Mono cannot load, and the menus'
        /// context holds WPF styles: every class of the container is handed none.
        /// </summary>
        public static ContainerBuilder WithoutViewServices(this ContainerBuilder builder) =>
            builder.HandingNone(typeof(INavigateService), typeof(IDialogMessageService), typeof(ISystemTrayService), typeof(INavigationViewContext),
                typeof(ZalvoMex.Services.WebService.IWebContentsController));

        /// <summary>
        /// Every class of the container is handed none (null) of the given types, whatever is
        /// registered for them.
        /// </summary>
        public static ContainerBuilder HandingNone(this ContainerBuilder builder, params Type[] types)
        {
            var none = types.Select(type => new TypedParameter(type, null)).ToArray();
            builder.ComponentRegistryBuilder.Registered += (s, e) => e.ComponentRegistration.PipelineBuilding += (s2, pipeline) =>
                pipeline.Use(PipelinePhase.ParameterSelection, (context, next) =>
                {
                    context.ChangeParameters(context.Parameters.Concat(none));
                    next(context);
                });
            return builder;
        }
    }
}
