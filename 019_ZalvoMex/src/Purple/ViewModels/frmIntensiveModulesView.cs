using Autofac;
using Formula;
using Formula.Controller;
using Formula.Core;
using Formula.Helpers;
using Formula.Infrastructure;
using Formula.Install;
using Formula.Services.Log;
using Formula.Services.Platform;
using Formula.Storage;
using Formula.Updaters;
using Purple.Api;
using Purple.Api.AgentsOn;
using Purple.Api.Config;
using Purple.Api.Metadata;
using Purple.Api.StateMachineNav;
using Purple.Helpers;
using Purple.Surface;
using System.Reactive.Linq;
using Formula.Security.DataProtection;
using Purple.DataModels;
using static Purple.Api.ThirdParty;
using System.Net.Http;
using ReactiveUI;
using Purple.Api.AgentsOn.CourseA;
using Darwin.Agents.PurpleOn.CourseA;
using Purple.Api.Pom;
using Purple.Helpers.NoArk;

namespace Purple.ViewModels
{
    /// <summary>
    /// Binds the intensive-modules window. The shared behaviour comes from BaseViewModel, since
    /// this class declares no members of its own.
    /// </summary>
    public class frmIntensiveModulesView : BaseViewModel
    {
    }
}
