using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ZalvoMex.Tests.Support
{
    /// <summary>
    /// The tests run in the test host's domain (xunit.runner.json), whose base folder, where the
    /// program and the tests find the shipped configs, is set before any test to the tests' output
    /// folder; Mono keeps it in the domain's setup.
    /// </summary>
    internal static class BaseFolder
    {
        [ModuleInitializer]
        internal static void Set() =>
            ((AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain))
                .ApplicationBase = Path.GetDirectoryName(typeof(BaseFolder).Assembly.Location) + Path.DirectorySeparatorChar;
    }
}

namespace System.Runtime.CompilerServices
{
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
