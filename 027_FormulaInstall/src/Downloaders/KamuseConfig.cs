/*
 * Parses a semicolon-separated config string into ConfigName and AccountName. It reads only the
 * first entry that contains config_name and takes key="value" attributes from it. Any failure
 * while reading an attribute surfaces as an InstallException.
 */
using System;
using Formula.Install.Exceptions;

namespace Formula.Install.Downloaders
{
    /// <summary>
    /// Kamuse config class
    /// </summary>
    public class KamuseConfig
    {
        /// <summary>
        /// Kamuse use this Config name
        /// </summary>
        public string ConfigName { get; private set; }

        /// <summary>
        /// Kamuse use this account name 
        /// </summary>
        public string AccountName { get; private set; }

        /// <summary>
        /// A null argument throws ArgumentNullException. A string with no entry containing
        /// config_name leaves both properties null.
        /// </summary>
        public KamuseConfig(string args)
        {
            if (args == null)
            {
                throw new ArgumentNullException(nameof(args));
            }

            ParseConfig(args);
        }

        /// <summary>
        /// Set key-value config data
        /// </summary>
        /// <param name="key">config key</param>
        /// <param name="value">config value</param>
        private void SetConfigData(string key, string value)
        {
            // Keys other than these two are ignored, and a repeated key keeps its last value.
            switch (key)
            {
                case "config_name":
                    ConfigName = value;
                    break;
                case "account_name":
                    AccountName = value;
                    break;
            }
        }
        
        /// <summary>
        /// Parse Kamuse config
        /// </summary>
        /// <param name="arg">config string</param>
        private void ParseConfig(string arg)
        {
            var configs = arg.Split(';');
            foreach (var config in configs)
            {
                if (string.IsNullOrEmpty(config)) continue;
                // An entry without config_name is skipped whole, even if it carries account_name.
                if (!config.Contains("config_name")) continue;
                var attributes = config.Split(' ');
                foreach (var attribute in attributes)
                {
                    try
                    {
                        //<ver attr="value" />
                        //컨버젼시 <,/> 부분 트림
                        var data = attribute.Replace("<", string.Empty).Replace("/>", string.Empty);
                        var idx = data.IndexOf('=');
                        if (idx < 0) continue;
                        var key = data.Substring(0, idx);
                        // The value drops its last character, taken as the closing quote, and then
                        // has any remaining quotes stripped. For config_name="abc" the '=' is at
                        // 11 and the length is 17, so Substring(12, 4) gives "abc and then abc. An
                        // unquoted a=b gives an empty value. A bare a= throws, and the exception
                        // is wrapped in InstallException.
                        var value = data.Substring(idx + 1, data.Length - idx - 2).Replace("\"", string.Empty);
                        SetConfigData(key, value);
                    }
                    catch (Exception e)
                    {
                        throw new InstallException(nameof(ParseConfig), e);
                    }
                }

                break;
            }
        }
    }
}
