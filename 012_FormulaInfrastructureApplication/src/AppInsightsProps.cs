/*
 * Defines string constants for telemetry property names and page-view names, plus a builder that
 * collects string key/value properties. Each Add returns the same instance, so calls can be
 * chained. Object values are stored through ToString, and a null value stays null. ToString joins
 * the entries as "key: value" pairs separated by commas.
 */
using System;
using System.Collections.Generic;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;

namespace Formula.Infrastructure.ApplicationInsights
{
    public static class AppInsightsTrackProperty
    {
        public const string ServiceRegion = "ServiceRegion";
        public const string ServiceNetwork = "ServiceNetwork";
    }

    public static class AppInsightsTrackPageView
    {
        public const string ZalvoMexStartup = "ZalvoMex Startup";
        public const string FirstTime = "FirstTime";
        public const string Kicked = "Kicked";
        public const string Crash = "Crash";
        public const string ExitNormally = "Exit normally";
        public const string SignInWindow = "SignInWindow";
        public const string MainWindow = "MainWindow";
        public const string Settings = "Settings";
    }

    public class AppInsightsProps
    {
        public AppInsightsProps() => Values = new Dictionary<string, string>();

        /// <summary>
        /// The given dictionary is kept as is, not copied, so later Add calls write into the
        /// caller's dictionary.
        /// </summary>
        public AppInsightsProps(IDictionary<string, string> values) =>
            Values = values ?? throw new ArgumentNullException(nameof(values));

        public IDictionary<string, string> Values { get; }

        public AppInsightsProps Add(string key, string val)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            // With the default Dictionary, a duplicate key throws ArgumentException instead of
            // replacing the value.
            Values.Add(key, val);
            return this;
        }

        public AppInsightsProps Add(string key, object val)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            // The conditional has type string, so this calls the string overload, and a null value
            // is stored as null.
            Add(key, val != null ? val.ToString() : null);
            return this;
        }

        public static AppInsightsProps Create() => new AppInsightsProps();

        public static AppInsightsProps Create(IDictionary<string, string> dictionary) =>
            new AppInsightsProps(dictionary);

        public override string ToString()
        {
            if (Values != null && Values.Count > 0)
            {
                var props = string.Empty;
                // For {a:1, b:2} this builds "a: 1, b: 2, ", and the trim then gives "a: 1, b: 2".
                foreach (var item in Values) props += $"{item.Key}: {item.Value}, ";
                return props.TrimEnd(' ', ',');
            }

            return string.Empty;
        }
    }
}
