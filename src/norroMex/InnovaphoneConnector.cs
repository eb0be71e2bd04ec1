/*
 * Starts and stops the connector as two worker threads plus a UDP receiver. Start logs the
 * assembly version and reads configuration through AppConfigReader. It then starts the event
 * thread before the command thread, which receives the event thread instance, and begins UDP
 * receiving last. Stop reverses that order and nulls each thread, so a repeated Stop skips threads
 * already stopped.
 */
using System;

namespace norroMex
{
    public class InnovaphoneConnector
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(InnovaphoneConnector));

        private InnovaphoneEventThread innovaphoneEventThread;
        private InnovaphoneCommandThread innovaphoneCommandThread;

        protected void OnStart()
        {
            Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            // GetName().Version can be null, so the literal "null" is logged instead.
            string vs = v == null ? "null" : v.ToString();
            string msg = string.Format("norroMex v{0} (c) pelletix GmbH 2014 - 2025", vs);
            logger.Info(msg);
            logger.Info(new String('=', msg.Length));
            // Settings must be loaded before the threads start, because the event thread reads the
            // endpoint, timeout and credentials from AppConfigReader when it connects.
            AppConfigReader.readConfiguration();

            innovaphoneEventThread = new InnovaphoneEventThread("Event");
            innovaphoneEventThread.startThread(null);

            innovaphoneCommandThread = new InnovaphoneCommandThread("Command", innovaphoneEventThread);
            innovaphoneCommandThread.startThread(null);

            UDPQueue.socketStartReceiving();
        }

        protected void OnStop()
        {
            // Receiving stops first, so no new UDP input arrives while the threads shut down.
            UDPQueue.socketEndReceiving();

            if (innovaphoneCommandThread != null)
            {
                innovaphoneCommandThread.stopThread();
                innovaphoneCommandThread = null;
            }

            if (innovaphoneEventThread != null)
            {
                innovaphoneEventThread.stopThread();
                innovaphoneEventThread = null;
            }
        }

        public void Start()
        {
            OnStart();
        }
        public void Stop()
        {
            OnStop();
        }
    }
}
