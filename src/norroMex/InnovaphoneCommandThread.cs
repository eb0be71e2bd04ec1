/*
 * Takes semicolon-separated text commands that UDPQueue's receive callback has queued, hands them
 * to the event thread and sends a reply to the sender. threadProc loops until stopped, taking
 * messages from the shared UDPQueue.Queue. processUDPCommand splits each message, picks a branch
 * on its first field and calls innovaphoneEventThread.clickToAnswer or clickToCall. Replies go
 * back through UDPQueue.SendResponse on the listening socket, so nothing is sent unless
 * socketStartReceiving has opened that socket and socketEndReceiving has not cleared it.
 */
using System;
using System.Net;
using log4net;

namespace norroMex
{
    public class InnovaphoneCommandThread : JTThread
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(InnovaphoneCommandThread));

        private String threadName;
        private InnovaphoneEventThread innovaphoneEventThread;

        public InnovaphoneCommandThread(String name, InnovaphoneEventThread innovaphoneEventThread)
        {
            threadName = name;
            this.innovaphoneEventThread = innovaphoneEventThread;
        }



        /// <summary>
        /// The 5000 ms timeout on TryTake makes the loop recheck isStopped at least every five
        /// seconds even with an empty queue, since prepareStopThread does nothing to wake it.
        /// </summary>
        protected override void threadProc(object? startParams)
        {
            logger.Info("Starting " + threadName + "...");

            while (!isStopped())
            {
                if (UDPQueue.Queue.TryTake(out UDPMessage message, 5000))
                {

                    // Messages older than ten seconds (see UDPMessage.IsExpired) are logged and
                    // dropped without any reply to the sender.
                    if (!message.IsExpired())
                    {
                        // Process the UDP message here
                        processUDPCommand(message.Data, message.Sender);
                    }
                    else
                    {
                        logger.Error("Expired UDP:" + message.Data);
                    }
                }

            }
        }

        protected override void prepareStopThread()
        {
        }

        /// <summary>
        /// Every reply goes to remoteEndPoint, and an empty response means nothing is sent. Any
        /// exception, including one thrown inside the event thread's methods, is logged and
        /// swallowed so the consumer loop keeps running.
        /// </summary>
        void processUDPCommand(String decodedData, EndPoint remoteEndPoint)
        {
            try
            {

                logger.Info("processUDPCommand( " + decodedData + "," + remoteEndPoint.ToString() + ")");


                // Fields are positional after the split: for example, a CLICKTOCALL line needs
                // exactly nine fields (eight semicolons), and only fields 3 and 7 are read.
                String[] arguments = decodedData.Split(';');
                String response = "";

                // arguments[0] determines the format of other fields
                if (arguments.Length > 0)
                {
                    switch (arguments[0])
                    {

                        case "CLICKTOANSWER":
                            // At least seven fields are needed because index 6 is read; fields 5
                            // and 6 carry the user GUID and the active phone, and any extra fields
                            // are ignored. Unlike the other branches, the reply is the event
                            // thread's result alone, without the original command in front.
                            if (arguments.Length >= 6 + 1)
                            {
                                String usersGUID = arguments[5];
                                String telActive = arguments[6];

                                logger.Info(String.Format("CLICKTOANSWER - calling innovaphoneEventThread.clickToAnswer( {0}, {1} )", usersGUID, telActive));

                                response = innovaphoneEventThread.clickToAnswer(usersGUID, telActive);
                            }
                            else
                            {
                                response = "ERROR|processUDPCommand - badly formed CLICKTOANSWER command";
                                logger.Error(String.Format("ERROR|processUDPCommand - badly formed CLICKTOANSWER command (incorrect param count) received from {0}, command == {1}", remoteEndPoint, decodedData));
                            }
                            break;

                        case "CLICKTOCALL":

                            // Exactly nine fields are required. When arguments[3] fails to parse,
                            // usersId stays 0, the error reply set in the catch is kept and the
                            // call is skipped; if it parses to 0, no reply is set and nothing is
                            // sent back.
                            if (arguments.Length == 9)
                            {
                                int usersId = 0;

                                try
                                {
                                    usersId = Int32.Parse(arguments[3]);
                                }
                                catch (Exception e)
                                {
                                    response = decodedData + "|ERROR|invalid UsersID";
                                    logger.Error(String.Format("ERROR: processUDPCommand - badly formed CLICKTOCALL command (usersID - param 3 - cannot be parsed) received from {0}, command == {1}", remoteEndPoint, decodedData), e);
                                }

                                if (usersId != 0)
                                {
                                    // The number is trimmed first, so a field holding only spaces
                                    // counts as empty.
                                    String targetNumber = arguments[7].Trim();

                                    if (targetNumber != "")
                                    {

                                        // The reply echoes the full command with clickToCall's
                                        // result appended, so the sender can match it to its
                                        // request.
                                        response = decodedData + innovaphoneEventThread.clickToCall(usersId, targetNumber);

                                        logger.Info(String.Format("CLICKTOCALL - calling innovaphoneEventThread.clickToCall( {0}, {1} )", usersId, targetNumber));
                                    }
                                    else
                                    {
                                        response = decodedData + "|ERROR|empty TargetNumber-E164";
                                        logger.Error(String.Format("ERROR: processUDPCommand - badly formed CLICKTOCALL command (targetNumber - param 7 - is empty) received from {0}, command == {1}", remoteEndPoint, decodedData));
                                    }
                                }
                            }
                            else
                            {
                                response = decodedData + "|ERROR|incorrect parameter count";
                                logger.Error(String.Format("ERROR: processUDPCommand - badly formed CLICKTOCALL command (incorrect param count) received from {0}, command == {1}", remoteEndPoint, decodedData));
                            }
                            break;

                        default:

                            // Error replies echo the command followed by |ERROR| and a short
                            // reason.
                            response = decodedData + "|ERROR|unknown command";
                            logger.Error(String.Format("ERROR: processUDPCommand - unknown UDP command received from {0}, command == {1}", remoteEndPoint, decodedData));

                            break;
                    }
                }
                else
                {
                    response = decodedData + "|ERROR|format not recognised";
                    logger.Error(String.Format("ERROR: processUDPCommand - illegal UDP command received (format not recognised) from {0}, command == {1}", remoteEndPoint, decodedData));
                }

                if (response != "")
                    UDPQueue.SendResponse(response, remoteEndPoint);

            }
            catch (Exception e)
            {
                logger.Error(String.Format("EXCEPTION: processUDPCommand - command received from {0}, command == {1}", remoteEndPoint, decodedData), e);
            }
        }

    }
}
