/*
 * Builds semicolon-terminated text messages and sends each one as a single UDP datagram to one of
 * two configured services: call-handling events to AppConfigReader.acdDaemonUdpAddress and
 * acdDaemonUdpPort, presence updates to teamsUdpAddress and teamsUdpPort. Each public method
 * resolves the host name to IPv4, takes the first address, formats the fields and passes them to
 * sendUdpMessage. Failures are logged, not thrown, so callers get no sign that a send failed.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using log4net;

namespace norroMex
{
    class JTUDPUtils
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static char COMMAND_SEPARATOR = ';';

        private static string PBX_CALLHANDLING = "PBX.CallHandling";
        public static string UDPEVENT_CALL_TRANSFER = "CALL_TRANSFER";
        public static string UDPEVENT_CALL_PICKUP = "CALL_PICKUP";

        /// <summary>
        /// Example: eventType CALL_TRANSFER, UFN "U1", originalUsersID 0, usersID 42 and telActive
        /// "200" give PBX.CallHandling;CALL_TRANSFER;U1;NULL;42;200; so a zero ID becomes the text
        /// NULL and every field, the last included, ends with a semicolon.
        /// </summary>
        public static void sendPbxCallHandlingEvent(string UFN, int originalUsersID, int usersID, string telActive, string eventType)
        {
            try
            {
                // A null address is replaced by an empty string; if resolution yields no IPv4
                // address, indexing serverIp[0] throws and the catch below logs it.
                IPAddress[] serverIp = Dns.GetHostAddresses(AppConfigReader.acdDaemonUdpAddress ?? "", AddressFamily.InterNetwork);
                IPEndPoint serverEndPoint = new IPEndPoint(serverIp[0], AppConfigReader.acdDaemonUdpPort);

                String message = PBX_CALLHANDLING + COMMAND_SEPARATOR + eventType + COMMAND_SEPARATOR + UFN + COMMAND_SEPARATOR;
                message += (originalUsersID == 0) ? ("NULL" + COMMAND_SEPARATOR) : (originalUsersID.ToString() + COMMAND_SEPARATOR);
                message += (usersID == 0) ? ("NULL" + COMMAND_SEPARATOR) : (usersID.ToString() + COMMAND_SEPARATOR);
                message += telActive + COMMAND_SEPARATOR;

                sendUdpMessage(message, serverEndPoint);
            }
            catch( Exception e)
            {
                logger.Error("ERROR: sendPbxCallHandlingEvent - EXCEPTION", e);
            }
        }

        public static void sendUDPToTEAMSConnector(string telNumber, string availability, string activity)
        {
            try
            {
                IPAddress[] serverIp = Dns.GetHostAddresses(AppConfigReader.teamsUdpAddress, AddressFamily.InterNetwork);
                IPEndPoint serverEndPoint = new IPEndPoint(serverIp[0], AppConfigReader.teamsUdpPort);
                sendUdpMessage(telNumber + COMMAND_SEPARATOR + availability + COMMAND_SEPARATOR + activity + COMMAND_SEPARATOR, serverEndPoint);
            }
            catch (Exception e)
            {
                logger.Error("ERROR: sendUDPToTEAMSConnector - EXCEPTION", e);
            }
        }

        /// <summary>
        /// Each call opens a UdpClient on an OS-chosen local port, sends one ASCII datagram and
        /// disposes the client when the try block ends; characters outside ASCII are replaced
        /// during encoding.
        /// </summary>
        private static void sendUdpMessage(String message, IPEndPoint remoteIpEndPoint)
        {
            Byte[] sendBytes = Encoding.ASCII.GetBytes(message);
            try
            {
                logger.Info("sendUdpMessage - udpClient.send, - packet == " + message + ", remoteIpEndPoint == " + remoteIpEndPoint);
                using UdpClient udpClient = new UdpClient(0);
                udpClient.Send(sendBytes, sendBytes.Length, remoteIpEndPoint);
            }
            catch (Exception exception)
            {
                logger.Error("sendUdpMessage - EXCEPTION sending data to remote endpoint - packet == " + message + ", remoteIpEndPoint == " + remoteIpEndPoint, exception);
            }
        }

    }
}
