/*
 * Receives text commands on a UDP port, buffers them for a consumer thread and sends replies from
 * the same socket. socketStartReceiving binds one IPv4 socket to AppConfigReader.udpPort and posts
 * an asynchronous receive. onSocketReceiveData decodes each datagram as ASCII, adds it to the
 * static BlockingCollection through Enqueue and posts the next receive, so one receive at a time
 * fills the shared buffer. Consumers take UDPMessage objects from Queue and answer with
 * SendResponse, which sends nothing once socketEndReceiving has cleared the socket.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using log4net;

namespace norroMex
{
    /// <summary>
    /// One received command with its sender and its arrival time, taken from the local clock when
    /// the message is created.
    /// </summary>
    public class UDPMessage
    {
        public string Data;
        public EndPoint Sender;
        private readonly DateTime Time;

        public UDPMessage( string decodedData, EndPoint epSender )
        {
            Data = decodedData;
            Sender = epSender;
            Time = DateTime.Now;
        }

        internal bool IsExpired()
        {
            // Example: a message checked 10.5 seconds after creation counts as expired, while one
            // checked at exactly 10 seconds does not.
            return (DateTime.Now - Time).TotalSeconds > 10;
        }
    }

    public class UDPQueue
    {

        private static readonly ILog logger = LogManager.GetLogger(typeof(UDPQueue));

        /// <summary>
        /// Unbounded collection backed by its default FIFO queue; Enqueue keeps its size near 100
        /// by dropping the oldest entries.
        /// </summary>
        public static BlockingCollection<UDPMessage> Queue = new BlockingCollection<UDPMessage>();

        static Socket udpServerSocket = null;
        /// <summary>
        /// Receive buffer shared by every receive; each datagram is decoded out of it before the
        /// next receive is posted.
        /// </summary>
        static byte[] udpRecvData = new byte[4096];

        static void Enqueue(String decodedData, EndPoint epSender)
        {
            // Null or empty payloads are never queued.
            if (decodedData != null && decodedData.Length > 0)
            {
                UDPMessage newUDP = new UDPMessage(decodedData, epSender);
                // While more than 100 messages wait, the oldest is taken and logged as dropped,
                // then the new one is added, so the queue peaks at 101. Example: with 101 queued,
                // one is dropped, leaving 100, and the add brings it back to 101.
                while (Queue.Count > 100)
                {
                    if (!Queue.TryTake( out UDPMessage missedPacket ))
                    {
                        logger.Error("Can not clean UDP queue");
                        return;
                    }
                    logger.Error("Dropped UDP:" + missedPacket.Data);
                }
                Queue.Add(newUDP);
            }
        }

        public static void socketStartReceiving()
        {
            try
            {
                udpServerSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

                stopICMP(udpServerSocket);

                IPEndPoint localEndPoint = new IPEndPoint(IPAddress.Any, AppConfigReader.udpPort);
                udpServerSocket.Bind(localEndPoint);

                // Placeholder sender; EndReceiveFrom in the callback fills in the real endpoint.
                EndPoint epSender = new IPEndPoint(IPAddress.Any, 0);

                udpServerSocket.BeginReceiveFrom(udpRecvData, 0, udpRecvData.Length, SocketFlags.None, ref epSender, new AsyncCallback(onSocketReceiveData), epSender);

            }
            catch (Exception e)
            {
                logger.Error("EXCEPTION: socketStartReceiving() failed", e);
            }
        }

        private static void stopICMP(Socket socket)
        {
            // The control call is made on Windows only; on other platforms the socket is left as
            // created.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                socket.IOControl(unchecked((int)0x9800000C), new byte[] { 0, 0, 0, 0 }, null);
            }
        }


        static void onSocketReceiveData(IAsyncResult ar)
        {
            try
            {
                EndPoint epSender = new IPEndPoint(IPAddress.Any, 0);

                if ( udpServerSocket == null)
                {
                    logger.Info("onSocketReceiveData() - udpServerSocket == null");
                    return;
                }

                // recv is the byte count of this datagram, so only that prefix of the shared
                // buffer is decoded.
                Int32 recv = udpServerSocket.EndReceiveFrom(ar, ref epSender);
                String decodedData = Encoding.ASCII.GetString(udpRecvData, 0, recv);

                Enqueue(decodedData, epSender);
                logger.Info("onSocketReceiveData - sender = " + epSender.ToString() + ", data = " + decodedData);

                try
                {
                    // Posting the next receive only after this datagram is decoded and queued
                    // keeps the buffer from being overwritten while in use. If posting fails, one
                    // retry is made, and a second failure falls to the outer catch.
                    udpServerSocket.BeginReceiveFrom(udpRecvData, 0, udpRecvData.Length, SocketFlags.None, ref epSender, new AsyncCallback(onSocketReceiveData), epSender);
                }
                catch (Exception e)
                {
                    logger.Error("EXCEPTION: BeginReceiveFrom() failed", e);
                    udpServerSocket.BeginReceiveFrom(udpRecvData, 0, udpRecvData.Length, SocketFlags.None, ref epSender, new AsyncCallback(onSocketReceiveData), epSender);
                }
            }
            catch (Exception e)
            {
                logger.Error("EXCEPTION: onSocketReceiveData() failed", e);
                // A new receive is posted, so the port keeps taking commands after a failed one.
                try
                {
                    EndPoint epSender = new IPEndPoint(IPAddress.Any, 0);
                    udpServerSocket?.BeginReceiveFrom(udpRecvData, 0, udpRecvData.Length, SocketFlags.None, ref epSender, new AsyncCallback(onSocketReceiveData), epSender);
                }
                catch (Exception ex)
                {
                    logger.Error("EXCEPTION: BeginReceiveFrom() failed", ex);
                }
            }
        }

        /// <summary>
        /// Completes the BeginSendTo started by SendResponse; send errors are only logged.
        /// </summary>
        static void onSocketSendData(IAsyncResult ar)
        {
            try
            {
                udpServerSocket.EndSend(ar);
            }
            catch (Exception e)
            {
                logger.Error("EXCEPTION: onSocketSendData", e);
            }
        }

        public static void socketEndReceiving()
        {
            try
            {
                // Once the field is null, later SendResponse calls and receive callbacks stop
                // without sending or posting another receive.
                udpServerSocket?.Close();
                udpServerSocket = null;
            }
            catch (Exception e)
            {
                logger.Error("EXCEPTION - socketEndReceiving", e);
            }
        }


        public static void SendResponse(String response, EndPoint remoteEndPoint)
        {
            // Replies are encoded as UTF-8 and leave from the listening socket, so their source
            // port is the configured udpPort.
            Byte[] sendBytes = Encoding.UTF8.GetBytes(response);
            logger.Info("processUDPCommand - send response to " + remoteEndPoint.ToString() + ", response = " + response);
            udpServerSocket?.BeginSendTo(sendBytes, 0, sendBytes.Length, SocketFlags.None, remoteEndPoint, new AsyncCallback(onSocketSendData), remoteEndPoint);
        }

    }
}
