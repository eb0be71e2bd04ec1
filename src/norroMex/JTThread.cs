/*
 * Runs one worker thread per instance. startThread stops any earlier worker, clears the quit flag
 * under a lock, then runs the subclass's threadProc with the given parameters; the worker polls
 * isStopped to know when to end. stopThread sets the flag, lets the subclass release the worker,
 * then waits for it.
 */
using System.Threading;

namespace norroMex
{
    public abstract class JTThread
    {
        // startThread
        // stopThread

        private Thread theThread = null;
        /// <summary>
        /// Starts true, so isStopped reports stopped before any start; read and written only under
        /// threadSync.
        /// </summary>
        private bool threadQuit = true;
        private object threadSync = new object();

        protected abstract void threadProc(object startParams);
        protected abstract void prepareStopThread();

        public void startThread(object startParams)
        {
            // Joins any running worker first, so a restart never leaves two workers running.
            this.stopThread();

            Monitor.Enter(this.threadSync);
            this.threadQuit = false;
            Monitor.Exit(this.threadSync);

            this.theThread = new Thread(new ParameterizedThreadStart(threadProc));
            this.theThread.Start(startParams);
        }
        public void stopThread()
        {
            Monitor.Enter(this.threadSync);
            this.threadQuit = true;
            Monitor.Exit(this.threadSync);

            if (this.theThread != null)
            {
                // Runs before Join so the subclass can wake a worker blocked outside its isStopped
                // checks.
                this.prepareStopThread();

                this.theThread.Join();
                this.theThread = null;
            }
        }
        protected bool isStopped()
        {
            Monitor.Enter(this.threadSync);
            bool retVal = this.threadQuit;
            Monitor.Exit(this.threadSync);
            return retVal;
        }
    } //... class JTThread
} //... namespace norroMex
