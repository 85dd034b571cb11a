/*
 * A menu status handler tied to one module pod, keeping that module's menu item and an IDisposable
 * subscription.
 */
using System;
using Formula.Data.Modules;
using ZalvoMex.Handlers;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// The <see cref="ModuleServiceMenuStatusHandler"/> class.
    /// </summary>
    /// <seealso cref="IMenuStatusHandler" />
    public class ModuleServiceMenuStatusHandler : IMenuStatusHandler
    {
        private IDisposable _disposable;
        private PurpleModuleMenuItem _purpleModuleMenuItem;
        private readonly ModulePods _modulePod;
    }
}
