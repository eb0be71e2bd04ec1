/*
 * Looks up a named setting, first among the process environment variables and then in the
 * application's appSettings. The getter uses an environment value whenever GetEnvVariable finds
 * one and falls back to the config file otherwise. The setter writes only to the in-memory
 * appSettings collection and never touches the environment.
 */
using System;
using System.Collections;
using System.Configuration;

namespace norroMex
{
    /// <summary>
    /// Helper class for obtaining configuration from environment or application settings
    /// </summary>
    public class ConfigurationHelper
    {
        public ConfigurationHelper() { }

        /// <summary>
        /// Obtain configuration from environment (prefixed with "innovaphone_"), otherwise from application settings.
        /// </summary>
        public string this[string name]
        {

            get
            {
                string param = GetEnvVariable(name);
                if (param != null)
                    return param;
                else
                    return ConfigurationManager.AppSettings[name];
            }
            set
            {
                ConfigurationManager.AppSettings[name] = value;
            }
        }

        private static string GetEnvVariable(string name)
        {
            IDictionary map = Environment.GetEnvironmentVariables();
            // Both sides are lower-cased before comparing, so the variable's spelling in any case
            // of prefix plus name matches. The first matching key with a non-null value wins.
            foreach (String key in map.Keys)
            {
                if (key.ToLower() == ("innovaphone_" + name).ToLower())
                {
                    object o = map[key];
                    if (o != null)
                    {
                        return o.ToString();
                    }
                }
            }

            // Null tells the indexer to fall back to appSettings.
            return null;
        }
    }
}
