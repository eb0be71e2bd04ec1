/*
 * Runs the connector as a console process. Main installs the unhandled-exception logger, loads the
 * log4net configuration, adds the certificate callback, logs the environment settings, starts
 * InnovaphoneConnector and then blocks on exitEvent. The Ctrl-C and Ctrl-Break handler stops the
 * connector on a helper thread and sets exitEvent. That lets Main continue to its own Stop call
 * while the helper waits one second and then calls Environment.Exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using log4net;
using log4net.Config;

namespace norroMex
{
    internal static class Program
    {
        static private readonly ILog logger = LogManager.GetLogger(typeof(Program));
        /// <summary>
        /// Main waits on this event; within this class only the console handler's helper threads
        /// set it.
        /// </summary>
        public static ManualResetEvent exitEvent = new ManualResetEvent(false);

        private static void Main(params string[] args)
        {
            AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionHandlerProc;

            // Only under a debugger is the previous log file deleted, so each debug run starts
            // with an empty log.
            if (Debugger.IsAttached)
            {
                var fileName = @"c:/temp/norroMex.log";
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }

            // Configured before the connector starts, so its startup messages are logged.
            XmlConfigurator.Configure();

            SetCertificatePolicy();

            AppConfigReader.OutputEnvVariables();

            Console.WriteLine("Starting service in console mode ... ctrl+c to exit.");

            InnovaphoneConnector innovaphoneConnector = new InnovaphoneConnector();
            innovaphoneConnector.Start();

            AddGracefulCtrlCHandler(innovaphoneConnector);

            exitEvent.WaitOne();

            Console.WriteLine("Stopping ...");
            innovaphoneConnector.Stop();

            Console.WriteLine("Stopped.");

        }

        private static void AddGracefulCtrlCHandler(InnovaphoneConnector innovaphoneConnector)
        {
            Console.CancelKeyPress += delegate (object? sender, ConsoleCancelEventArgs e)
            {

                if (e != null)
                {
                    // No e.Cancel is set here, so the handler joins the helper thread and stays
                    // blocked until Stop finishes and Environment.Exit(1) ends the process.
                    if (e.SpecialKey == ConsoleSpecialKey.ControlBreak)
                    {
                        Console.WriteLine("Ctrl-Break handler detected - cooperative asynchronous shutdown started ...");
                        Thread t = new Thread(new ThreadStart(() =>
                        {
                            Console.WriteLine("Helper thread - asynchronous shutdown started");
                            innovaphoneConnector.Stop();
                            exitEvent.Set();
                            Thread.Sleep(1000);
                            Environment.Exit(1);
                        }));
                        t.Start();
                        t.Join();
                    }

                    // Ctrl-C caught
                    if (e.SpecialKey == ConsoleSpecialKey.ControlC)
                    {
                        // Cancelling keeps the runtime from ending the process at once; the helper
                        // thread runs the shutdown and exits with code 2, while this handler
                        // returns without waiting.
                        e.Cancel = true;
                        Console.WriteLine("Ctrl-C caucht - cooperative shutdown started ...");

                        Thread t = new Thread(new ThreadStart(() =>
                        {
                            Console.WriteLine("Helper thread - asynchronous shutdown started");
                            innovaphoneConnector.Stop();
                            exitEvent.Set();
                            Thread.Sleep(1000);
                            Environment.Exit(2);
                        }));
                        t.Start();
                    }
                }
            };

        }

        static void SetCertificatePolicy()
        {
            ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;
        }

        /// <summary>
        /// Accepts a server certificate only when validation reported no SslPolicyErrors at all;
        /// any name mismatch or chain problem rejects it.
        /// </summary>
        static bool ValidateRemoteCertificate(Object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            return error == SslPolicyErrors.None;
        }

        /// <summary>
        /// Only logs the exception; the handler does not keep the process from ending.
        /// </summary>
        static void UnhandledExceptionHandlerProc(object sender, UnhandledExceptionEventArgs args)
        {
            Exception e = (Exception)args.ExceptionObject;

            logger.Error("EXCEPTION UnhandledExceptionHandlerProc", e);
        }
    }
}
