/*
 * Tests the connector's classes directly: JTInnoCall fed a sequence of call events, JTInnoUser
 * building its monitoring number from AppConfigReader's static settings, and AppConfigReader
 * reading the environment and logging it. Tests that change static settings call readConfiguration
 * in finally. The assembly attribute makes all tests run one after another, which these shared
 * statics and ConnectorRig's fixed ports need.
 */
using System;
using System.Linq;
using InnovaphoneV11PBX;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Repository;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace norroMex.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Fills only type and e164, the fields these call events use.
        /// </summary>
        private static No Number(string type, string e164)
        {
            return new No { type = type, e164 = e164 };
        }

        [Fact]
        public void CallDetectsPickupAndTransfer()
        {
            JTInnoCall picked = new JTInnoCall();
            // An x-conn event with only a peer gives NO_ACTION; one with picking and leg2 numbers
            // gives PICKED_CALL.
            Assert.Equal(JTInnoCall.JCALL_RESULT.NO_ACTION, picked.processNextInfo(new CallInfo { msg = "x-conn", No = new[] { Number("peer", "203") } }));
            Assert.Equal(JTInnoCall.JCALL_RESULT.PICKED_CALL, picked.processNextInfo(new CallInfo { msg = "x-conn", No = new[] { Number("picking", "201"), Number("leg2", "202") } }));
            // The call is taken from the leg2 number (202), not the picking one (201).
            Assert.Equal("202", picked.e164PickingFrom);

            // The transfer source is the peer of the event before the "r-ct" one.
            JTInnoCall transferred = new JTInnoCall();
            transferred.processNextInfo(new CallInfo { msg = "r-conn", No = new[] { Number("peer", "204") } });
            Assert.Equal(JTInnoCall.JCALL_RESULT.TRANSFERRED_CALL, transferred.processNextInfo(new CallInfo { msg = "r-ct", No = new[] { Number("peer", "205") } }));
            Assert.Equal("204", transferred.e164TransferFrom);
        }

        [Fact]
        public void UserMonitoringNumberTakesNodeNumThenPrefixThenMap()
        {
            // With nodenum 7 and e164 201, the settings below give 7201, then 4930123201, then
            // 004930123201.
            UserInfo user = new UserInfo { e164 = "201", nodenum = "7" };
            try
            {
                AppConfigReader.monitoring_useNodeNum = true;
                AppConfigReader.monitoring_useNumberFormatMonitoring = true;
                AppConfigReader.numberFormatMonitoring_PrefixPBXNumbers = "4930123";
                Assert.Equal("7201", new JTInnoUser(user).getTelMonitor());

                AppConfigReader.monitoring_useNodeNum = false;
                Assert.Equal("4930123201", new JTInnoUser(user).getTelMonitor());

                // Maps the monitoring prefix, so e164Number becomes the mapped prefix followed by
                // the extension.
                AppConfigReader.prefixMap["4930123"] = "004930123";
                Assert.Equal("004930123201", new JTInnoUser(user).e164Number);
            }
            finally
            {
                // Reads the configuration again instead of leaving the values set above for later
                // tests.
                AppConfigReader.readConfiguration();
            }
        }

        [Fact]
        public void ConfigTakesEnvironmentFirstAndDefaultsForBadNumbers()
        {
            MemoryAppender log = new MemoryAppender();
            ILoggerRepository repository = LogManager.GetRepository(typeof(AppConfigReader).Assembly);
            // Sends AppConfigReader's log events to the memory appender so the rendered messages
            // can be checked.
            BasicConfigurator.Configure(repository, log);
            try
            {
                // A secret from the environment is logged masked, as the settings are.
                Environment.SetEnvironmentVariable("INNOVAPHONE_pbxUserPassword", "secretFromEnvironment");
                // Logs the variables while the password is set, and the output must show it only
                // as asterisks.
                AppConfigReader.OutputEnvVariables();
                // The names differ in case from the settings; the test expects pbxUserName from
                // the environment, 40405 for udpPort given "-1", and 300 for the non-numeric
                // wcfTimeout.
                Environment.SetEnvironmentVariable("INNOVAPHONE_PBXUSERNAME", "fromEnvironment");
                Environment.SetEnvironmentVariable("innovaphone_udpPort", "-1");
                Environment.SetEnvironmentVariable("INNOVAPHONE_wcfTimeout", "abc");
                AppConfigReader.readConfiguration();
                Assert.Equal("fromEnvironment", AppConfigReader.pbxUserName);
                Assert.Equal(40405, AppConfigReader.udpPort);
                Assert.Equal(300, AppConfigReader.wcfTimeout);
                Assert.Equal("49", AppConfigReader.numberFormatOutdial_CountryCode);
                string logged = string.Join("\n", log.GetEvents().Select(e => e.RenderedMessage));
                Assert.Contains("INNOVAPHONE_pbxUserPassword = ********", logged);
                Assert.DoesNotContain("secretFromEnvironment", logged);
            }
            finally
            {
                // Removes the appender and the variables first, so the final readConfiguration
                // runs without them.
                repository.ResetConfiguration();
                Environment.SetEnvironmentVariable("INNOVAPHONE_pbxUserPassword", null);
                Environment.SetEnvironmentVariable("INNOVAPHONE_PBXUSERNAME", null);
                Environment.SetEnvironmentVariable("innovaphone_udpPort", null);
                Environment.SetEnvironmentVariable("INNOVAPHONE_wcfTimeout", null);
                AppConfigReader.readConfiguration();
            }
        }
    }
}
