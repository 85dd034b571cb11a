/*
 * Writes config-parsing messages to a log handler at debug level, each prefixed with bracketed
 * tags built once from the constructor's props; for example props "A", "B" give "[A][B]message".
 */
using System;
using System.Linq;
using System.Text;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;

namespace Formula.Data.Configs
{ 
    public class ConfigLogger : IConfigLogger
    {
        private readonly ILogHandler _logHandler;
        private readonly string _logPrefix;

        public ConfigLogger(ILogHandler logHandler, params string[] props)
        {
            _logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
            var prefix = new StringBuilder();

            // With no props the prefix falls back to "[ConfigLogger]", so every message still
            // carries a tag.
            if (!props.Any())
                props = props.Append("ConfigLogger").ToArray();

            foreach (var prop in props)
            {
                prefix.Append("[" + prop + "]");
            }

            _logPrefix = prefix.ToString();
        }

        public void WriteLog(string message)
        {
            _logHandler.WriteLog(_logPrefix + message, LogType.Debug);
        }
    }
}
