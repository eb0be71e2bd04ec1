using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MySql.Data.MySqlClient;
using StandIn = PbxStandIn.PbxStandIn;

namespace norroMex.Tests
{
    /// <summary>
    /// The connector as the program joins it (InnovaphoneConnector with App.config's settings), with
    /// the PBX stand-in serving the given events, MariaDB, and UDP sockets on 127.0.0.1 for the ACD
    /// daemon, the Teams connector and a command sender. Its rows in the database have RID "TEST".
    /// </summary>
    public sealed class ConnectorRig : IDisposable
    {
        public const string Alice = "<user><active>true</active><cn>alice</cn><dn>Alice</dn><e164>201</e164><guid>guid-alice</guid></user>";
        public const string Bob = "<user><active>true</active><cn>bob</cn><dn>Bob</dn><e164>202</e164><guid>guid-bob</guid></user>";
        public const string EndOfUsers = "<user><cn></cn></user>";

        private static readonly Dictionary<string, string> settings = new Dictionary<string, string>
        {
            ["pbxEndpointConfiguration"] = "http://127.0.0.1:40481/PBX0/user.soap",
            ["pbxReconnectTimeout"] = "1",
            ["resellersUID"] = "TEST",
            ["udpPort"] = "40415",
            ["acdDaemonUDPPort"] = "40416",
            ["teamsUdpPort"] = "40417",
        };

        public readonly StandIn Pbx;
        public readonly UdpClient Acd = new UdpClient(new IPEndPoint(IPAddress.Loopback, 40416));
        public readonly UdpClient Teams = new UdpClient(new IPEndPoint(IPAddress.Loopback, 40417));
        /// <summary>
        /// Port 0 lets the system pick a free port; Command reads the connector's answer on this
        /// socket.
        /// </summary>
        private readonly UdpClient sender = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        private readonly string eventsFile = Path.GetTempFileName();
        private readonly InnovaphoneConnector connector = new InnovaphoneConnector();

        /// <summary>Starts it all; pbxPassword null gives the stand-in App.config's password.</summary>
        public ConnectorRig(string pbxPassword, params string[] events)
        {
            // Set before connector.Start() so the values are already in place when the connector
            // starts.
            foreach (KeyValuePair<string, string> setting in settings)
                Environment.SetEnvironmentVariable("INNOVAPHONE_" + setting.Key, setting.Value);
            // A null GUID is harmless here because the statement uses only @rid; the -1 that
            // Execute returns for a DELETE is ignored.
            Execute("DELETE FROM PBXUsers WHERE RID = @rid", null);
            Execute("DELETE FROM Users WHERE RID = @rid", null);
            File.WriteAllLines(eventsFile, events);
            Pbx = new StandIn(40481, ConfigurationManager.AppSettings["pbxUserName"], pbxPassword ?? ConfigurationManager.AppSettings["pbxUserPassword"], eventsFile);
            Pbx.Start();
            // After 10 seconds without a datagram, Receive returns false, while Command throws a
            // SocketException.
            foreach (UdpClient client in new[] { Acd, Teams, sender })
                client.Client.ReceiveTimeout = 10000;
            connector.Start();
        }

        /// <summary>
        /// Each number is "type:e164", so Call(1, 7, true, 1, "r-alert", "peer:202") adds
        /// &lt;No&gt;&lt;type&gt;peer&lt;/type&gt;&lt;e164&gt;202&lt;/e164&gt;&lt;/No&gt; before
        /// &lt;msg&gt;. active is lower-cased because bool.ToString() gives "True".
        /// </summary>
        public static string Call(int user, int call, bool active, int state, string msg, params string[] numbers)
        {
            string no = string.Concat(numbers.Select(n => "<No><type>" + n.Split(':')[0] + "</type><e164>" + n.Split(':')[1] + "</e164></No>"));
            return "<call><user>" + user + "</user><call>" + call + "</call><active>" + active.ToString().ToLower() + "</active><state>" + state + "</state>" + no + "<msg>" + msg + "</msg></call>";
        }

        public static bool WaitFor(Func<bool> condition)
        {
            // Polls up to 150 times at 100 ms (about 15 s) and then checks once more, so the
            // result reflects the state at the end.
            for (int i = 0; i < 150 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }

        public void Append(string line)
        {
            File.AppendAllLines(eventsFile, new[] { line });
        }

        /// <summary>How many requests the stand-in printed that start with the given text.</summary>
        public int Asked(string request)
        {
            lock (Pbx.Requests)
            {
                // Callers end the prefix with a space, as in "UserEnd user=1 ", so user=1 does not
                // also match user=10.
                return Pbx.Requests.Count(r => r.StartsWith(request, StringComparison.Ordinal));
            }
        }

        /// <summary>Sends a command datagram to the connector and returns its answer.</summary>
        public string Command(string command)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(command);
            sender.Send(bytes, bytes.Length, new IPEndPoint(IPAddress.Loopback, 40415));
            IPEndPoint from = null;
            return Encoding.UTF8.GetString(sender.Receive(ref from));
        }

        /// <summary>Reads datagrams until one is the expected text; false when none comes in time.</summary>
        public static bool Receive(UdpClient client, string expected)
        {
            try
            {
                IPEndPoint from = null;
                // Datagrams with other text are read and dropped; a timeout ends the loop through
                // the catch.
                while (Encoding.ASCII.GetString(client.Receive(ref from)) != expected) { }
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public int Status(string guid)
        {
            // Returns -1 when no TEST row has this GUID, so waits written as "> 0" or "== 2" stay
            // false until the row exists.
            return Execute("SELECT TelephoneStatus FROM PBXUsers WHERE RID = @rid AND GUID = @guid", guid);
        }

        public int UsersID(string guid)
        {
            return Execute("SELECT UsersID FROM PBXUsers WHERE RID = @rid AND GUID = @guid", guid);
        }

        private static int Execute(string sql, string guid)
        {
            using MySqlConnection conn = new MySqlConnection(ConfigurationManager.AppSettings["dbConnect"]);
            conn.Open();
            using MySqlCommand cmd = new MySqlCommand(sql, conn);
            // Both parameters are always added; statements that have no @guid ignore it.
            cmd.Parameters.AddWithValue("@rid", settings["resellersUID"]);
            cmd.Parameters.AddWithValue("@guid", guid);
            object value = cmd.ExecuteScalar();
            return value == null ? -1 : Convert.ToInt32(value);
        }

        public void Stop()
        {
            connector.Stop();
        }

        public void Dispose()
        {
            connector.Stop();
            Pbx.Stop();
            foreach (UdpClient client in new[] { Acd, Teams, sender })
                client.Dispose();
            File.Delete(eventsFile);
            foreach (string key in settings.Keys)
                Environment.SetEnvironmentVariable("INNOVAPHONE_" + key, null);
        }
    }
}
