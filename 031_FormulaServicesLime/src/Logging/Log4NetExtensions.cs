/*
 * Adds a log4net provider to a Microsoft.Extensions.Logging factory, either from a given config
 * path or from log4net.config next to the executing assembly.
 */
using Formula.Services.Lime.Logging;
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Reflection;

namespace Formula.Services.Lime.Logging
{
    public static class Log4NetExtensions
    {
        public static ILoggerFactory AddLog4Net(this ILoggerFactory factory, string log4NetConfigFile)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            using (var log4NetProvider = new Log4NetProvider(log4NetConfigFile))
            {
                factory.AddProvider(log4NetProvider);
            }

            return factory;
        }

        public static ILoggerFactory AddLog4Net(this ILoggerFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            // The file is looked up beside the assembly containing this code, not in the current
            // working directory.
            var log4NetConfigFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "log4net.config");

            // Delegates to the overload above so both share the null check and provider setup.
            return factory.AddLog4Net(log4NetConfigFile);
        }
    }
}
