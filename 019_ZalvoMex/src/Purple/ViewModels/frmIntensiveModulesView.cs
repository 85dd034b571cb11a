/*
 * Declares an empty view model that adds no members of its own, so all of its behavior comes from
 * BaseViewModel.
 */
using Autofac;
using Formula;
using Formula.Controller;
using Formula.Core;
using Formula.Infrastructure;
using Formula.Install;
using Formula.Services.Log;
using Formula.Services.Platform;
using Formula.Storage;
using Formula.Updaters;
using System.Reactive.Linq;
using System.Net.Http;
using ReactiveUI;

namespace Purple.ViewModels
{
    public class frmIntensiveModulesView : BaseViewModel
    {
    }
}
