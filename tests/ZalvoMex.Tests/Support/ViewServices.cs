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
        public static ContainerBuilder WithoutViewServices(this ContainerBuilder builder)
        {
            builder.ComponentRegistryBuilder.Registered += (s, e) => e.ComponentRegistration.PipelineBuilding += (s2, pipeline) =>
                pipeline.Use(PipelinePhase.ParameterSelection, (context, next) =>
                {
                    context.ChangeParameters(context.Parameters.Concat(new[]
                    {
                        TypedParameter.From<INavigateService>(null), TypedParameter.From<IDialogMessageService>(null),
                        TypedParameter.From<ISystemTrayService>(null), TypedParameter.From<INavigationViewContext>(null),
                    }));
                    next(context);
                });
            return builder;
        }
    }
}
