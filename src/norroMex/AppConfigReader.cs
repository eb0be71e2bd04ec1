/*
 * Loads the application's settings into public static properties that the rest of the program
 * reads, and logs each resulting value with the two passwords and the connection string masked.
 * readConfiguration fetches raw strings through the shared configurationHelper indexer. It
 * converts numeric and boolean settings through two helpers that fall back to fixed defaults, then
 * rebuilds prefixMap from appSettings keys. Until readConfiguration has run, every property holds
 * its initializer, so callers depend on it being called first. OutputEnvVariables separately logs
 * environment variables that carry a fixed name prefix, masking the same three secrets.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace norroMex
{
    class AppConfigReader
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(AppConfigReader));
        /// <summary>
        /// Every lookup in readConfiguration and the two conversion helpers goes through this
        /// shared instance; a null result is treated as an absent setting and replaced by an empty
        /// string or a default.
        /// </summary>
        public static ConfigurationHelper configurationHelper = new ConfigurationHelper();
        public static string pbxEndpointConfiguration { get; set; } = "";
        public static string pbxUserName { get; set; } = "";
        public static string pbxUserPassword { get; set; } = "";
        public static string resellersUID { get; set; } = "";
        public static string clientsUID { get; set; } = "";
        public static string usersUID { get; set; } = "";
        public static string password { get; set; } = "";
        public static string connectionString { get; set; } = "";
        public static string udpAddress { get; set; } = "";
        public static int udpPort { get; set; } = 0;
        public static int wcfTimeout { get; set; } = 0;
        public static int pbxReconnectTimeout { get; set; } = 0;
        /// <summary>
        /// These outdial settings are nullable because readConfiguration assigns the raw lookup
        /// with no fallback, so they can become null after loading even though they start as empty
        /// strings; acdDaemonUdpAddress is null from the start.
        /// </summary>
        public static string? numberFormatOutdial_SubscriberCode { get; set; } = "";
        public static string? numberFormatOutdial_OutsideLinePrefix { get; set; } = "";
        public static int numberFormatOutdial_InternalNumberLength { get; set; } = 0;
        public static string? numberFormatOutdial_CountryCode { get; set; } = "";
        public static string? numberFormatOutdial_AreaCode { get; set; } = "";
        public static string numberFormatMonitoring_PrefixPBXNumbers { get; set; } = "";
        public static bool monitoring_useNodeNum { get; set; }

        /// <summary>
        /// Maps the text after "monitoringPrefix." in a key to that key's value; LoadPrefixMap is
        /// the only code here that fills it.
        /// </summary>
        public static Dictionary<string, string> prefixMap = new Dictionary<string, string>();

        public static bool monitoring_useNumberFormatMonitoring { get; set; }
        public static bool monitoring_updateUserAlways { get; set; }

        public static string? acdDaemonUdpAddress { get; set; }
        public static int acdDaemonUdpPort { get; set; } = 0;
        public static string teamsUdpAddress { get; set; } = "";
        public static int teamsUdpPort { get; set; } = 0;

        // Funktion zur Umwandlung eines Konfigurationswertes in eine Ganzzahl mit Standardwert
        private static int getConfigIntDefault(string setting, int defValue)
        {
            // Three paths lead to defValue: a missing setting returns it at once, a parse failure
            // (non-numeric text or a number beyond int range) is logged and replaced, and a
            // negative result is replaced after parsing.
            int res = defValue;
            try
            {
                string? resString = configurationHelper[setting];
                if (resString == null)
                {
                    return defValue;
                }

                res = int.Parse(resString);
            }
            catch (Exception ex)
            {
                logger.Error("EXCEPTION: processConfig - parsing setting " + setting + " in application configuration file, set default value " + defValue.ToString(), ex);
                res = defValue;
            }

            // Zero passes this check and is kept, while "-5" parses to -5 and is swapped for
            // defValue.
            if (res < 0)
            {
                res = defValue;
            }

            return res;
        }

        // Funktion zur Umwandlung eines Konfigurationswertes in einen booleschen Wert mit Standardwert
        private static bool getConfigBoolDefault(string setting, bool defValue)
        {
            // bool.Parse accepts only "true" or "false" in any letter case, with surrounding
            // whitespace allowed; text such as "1" or "yes" throws, is logged, and yields
            // defValue. Unlike the integer helper, no further check follows.
            bool res = defValue;
            try
            {
                string? resString = configurationHelper[setting];
                if (resString == null)
                {
                    return defValue;
                }

                res = bool.Parse(resString);
            }
            catch (Exception ex)
            {
                logger.Error("EXCEPTION: processConfig - parsing setting " + setting + " in application configuration file, set default value " + defValue.ToString(), ex);
                res = defValue;
            }

            return res;
        }

        // Liest die Konfiguration und speichert sie in den entsprechenden Eigenschaften
        public static void readConfiguration()
        {
            logger.Info("processConfig() ...");

            // The ?? "" keeps these strings non-null, so afterwards a missing key and an empty
            // value look the same.
            pbxEndpointConfiguration = configurationHelper["pbxEndpointConfiguration"] ?? "";
            pbxUserName = configurationHelper["pbxUserName"] ?? "";
            pbxUserPassword = configurationHelper["pbxUserPassword"] ?? "";
            resellersUID = configurationHelper["resellersUID"] ?? "";
            clientsUID = configurationHelper["clientsUID"] ?? "";
            usersUID = configurationHelper["usersUID"] ?? "";
            password = configurationHelper["password"] ?? "";
            connectionString = configurationHelper["dbConnect"] ?? "";

            udpAddress = configurationHelper["udpAddress"] ?? "";
            // Defaults apply when a key is missing, unparsable or negative: udpPort 40405,
            // wcfTimeout 300, pbxReconnectTimeout 1.
            udpPort = getConfigIntDefault("udpPort", 40405);
            wcfTimeout = getConfigIntDefault("wcfTimeout", 300);
            pbxReconnectTimeout = getConfigIntDefault("pbxReconnectTimeout", 1);

            numberFormatOutdial_InternalNumberLength = getConfigIntDefault("numberFormatOutdial_InternalNumberLength", 3);
            // Without a ?? fallback, a missing key leaves null here, which the logging lines below
            // print as an empty string.
            numberFormatOutdial_SubscriberCode = configurationHelper["numberFormatOutdial_SubscriberCode"];
            numberFormatOutdial_OutsideLinePrefix = configurationHelper["numberFormatOutdial_OutsideLinePrefix"];
            numberFormatOutdial_CountryCode = configurationHelper["numberFormatOutdial_CountryCode"];
            numberFormatOutdial_AreaCode = configurationHelper["numberFormatOutdial_AreaCode"];
            numberFormatMonitoring_PrefixPBXNumbers = configurationHelper["numberFormatMonitoring_PrefixPBXNumbers"] ?? "";
            monitoring_useNodeNum = getConfigBoolDefault("monitoring_useNodeNum", false);
            monitoring_useNumberFormatMonitoring = getConfigBoolDefault("monitoring_useNumberFormatMonitoring", false);
            monitoring_updateUserAlways = getConfigBoolDefault("monitoring_updateUserAlways", true);

            acdDaemonUdpAddress = configurationHelper["acdDaemonUdpAddress"];
            // The lookup uses the key exactly as spelled here, "acdDaemonUDPPort"; when it yields
            // nothing usable, the port is 20645.
            acdDaemonUdpPort = getConfigIntDefault("acdDaemonUDPPort", 20645);
            teamsUdpAddress = configurationHelper["teamsUdpAddress"] ?? "";
            teamsUdpPort = getConfigIntDefault("teamsUdpPort", 20696);
            logger.Info("pbxEndpointConfiguration                 == " + pbxEndpointConfiguration);
            logger.Info("pbxUserName                              == " + pbxUserName);
            // Secrets are logged as eight asterisks when set and as nothing when empty, so the log
            // shows only whether a value is present.
            logger.Info("pbxUserPassword                          == " + (string.IsNullOrEmpty(pbxUserPassword) ? "" : "********"));
            logger.Info("resellersUID                             == " + resellersUID);
            logger.Info("clientsUID                               == " + clientsUID);
            logger.Info("usersUID                                 == " + usersUID);
            logger.Info("password                                 == " + (string.IsNullOrEmpty(password) ? "" : "********"));
            logger.Info("connectionString                         == " + (string.IsNullOrEmpty(connectionString) ? "" : "********"));
            logger.Info("udpAddress                               == " + udpAddress);
            logger.Info("udpPort                                  == " + udpPort.ToString());
            logger.Info("wcfTimeout                                == " + wcfTimeout.ToString());
            logger.Info("numberFormatOutdial_InternalNumberLength == " + numberFormatOutdial_InternalNumberLength.ToString());
            logger.Info("numberFormatOutdial_SubscriberCode       == " + numberFormatOutdial_SubscriberCode);
            logger.Info("numberFormatOutdial_OutsideLinePrefix    == " + numberFormatOutdial_OutsideLinePrefix);
            logger.Info("numberFormatOutdial_CountryCode          == " + numberFormatOutdial_CountryCode);
            logger.Info("numberFormatOutdial_AreaCode             == " + numberFormatOutdial_AreaCode);
            logger.Info("monitoring_useNodeNum                    == " + monitoring_useNodeNum.ToString());
            logger.Info("monitoring_useNumberFormatMonitoring     == " + monitoring_useNumberFormatMonitoring.ToString());
            logger.Info("monitoring_updateUserAlways              == " + monitoring_updateUserAlways.ToString());
            logger.Info("numberFormatMonitoring_PrefixPBXNumbers  == " + numberFormatMonitoring_PrefixPBXNumbers);
            logger.Info("acdDaemonUdpAddress                      == " + acdDaemonUdpAddress);
            logger.Info("acdDaemonUdpPort                         == " + acdDaemonUdpPort.ToString());
            logger.Info("teamsUdpAddress                          == " + teamsUdpAddress);
            logger.Info("teamsUdpPort                             == " + teamsUdpPort.ToString());

            // The prefix map is rebuilt at the end of every readConfiguration call, after the
            // scalar settings have been logged.
            LoadPrefixMap();
        }

        // Funktion zum Ausgeben der Umgebungsvariablen, die mit "innovaphone_" beginnen
        public static void OutputEnvVariables()
        {
            // Environment variables are read fresh on each call; they are only logged here and do
            // not feed any property.
            var vars = Environment.GetEnvironmentVariables();
            foreach (string key in vars.Keys)
            {
                // The comparison ignores case, so "INNOVAPHONE_X" matches too. The secrets that
                // readConfiguration masks are masked here too.
                if (key.ToLower().StartsWith("innovaphone_"))
                {
                    // Stripping the prefix and lowercasing the rest lets a variable whose suffix
                    // is written as "DBConnect" match "dbconnect" and be masked. The ?. on the
                    // value makes a null value log as empty instead of throwing.
                    string name = key.Substring("innovaphone_".Length).ToLower();
                    bool secret = name == "pbxuserpassword" || name == "password" || name == "dbconnect";
                    logger.Info(key + " = " + (secret ? "********" : vars[key]?.ToString()));
                }
            }
        }

        // Funktion zum Laden der Prefix-Map aus den App-Einstellungen
        private static void LoadPrefixMap()
        {
            // Clearing first means a repeated call drops mappings whose keys no longer exist
            // instead of keeping stale entries.
            prefixMap.Clear();

            // Keys are read straight from ConfigurationManager.AppSettings rather than through
            // configurationHelper, so only appSettings entries feed the map.
            foreach (string? key in ConfigurationManager.AppSettings.Keys)
            {
                if (key != null && key.StartsWith("monitoringPrefix."))
                {
                    // For example, key "monitoringPrefix.49" with value "0" stores prefixMap["49"]
                    // = "0"; the StartsWith match is case-sensitive, so "MonitoringPrefix.49" is
                    // ignored.
                    string prefixKey = key.Substring("monitoringPrefix.".Length);
                    string? prefixValue = ConfigurationManager.AppSettings[key];

                    // A bare "monitoringPrefix." key or an empty value is skipped. Assigning
                    // through the indexer overwrites an existing suffix rather than throwing as
                    // Add would.
                    if (!string.IsNullOrEmpty(prefixKey) && !string.IsNullOrEmpty(prefixValue))
                    {
                        prefixMap[prefixKey] = prefixValue;
                        logger.Info("Loaded monitoring prefix mapping: #" + key + " => " + prefixValue);
                    }
                }
            }
        }

    }
}
