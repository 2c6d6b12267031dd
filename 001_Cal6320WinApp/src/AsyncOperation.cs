using System;
using System.ComponentModel;
using System.Threading;

namespace Cal6320WinApp
{
    /// <summary>
    /// Work that runs on its own thread and can be cancelled. Its events are raised on the thread
    /// of the target it was created with (a form), or on the worker thread when there is none.
    /// </summary>
    public abstract class AsyncOperation
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(AsyncOperation));

        private readonly ISynchronizeInvoke target;
        private readonly object sync = new object();
        private bool running;
        private bool cancelRequested;

        protected AsyncOperation(ISynchronizeInvoke target)
        {
            this.target = target;
        }

        /// <summary>
        /// The work itself; it checks CancelRequested and answers it with AcknowledgeCancel.
        /// </summary>
        protected abstract void DoWork();

        public void Start()
        {
            lock (sync)
            {
                if (running)
                    throw new AlreadyRunningException();
                running = true;
                cancelRequested = false;
            }
            Thread worker = new Thread(Run);
            worker.IsBackground = true;
            worker.Start();
        }

        public void Cancel()
        {
            lock (sync)
                cancelRequested = true;
        }

        /// <summary>
        /// Asks the work to stop and waits until it has.
        /// </summary>
        public void CancelAndWait()
        {
            lock (sync)
            {
                cancelRequested = true;
                while (running)
                    Monitor.Wait(sync, 100);
            }
        }

        protected bool CancelRequested
        {
            get { lock (sync) return cancelRequested; }
        }

        protected void AcknowledgeCancel()
        {
            Stopped();
        }

        /// <summary>
        /// Raises the event's handlers with the arguments, without waiting for them.
        /// </summary>
        protected void FireAsync(Delegate dlg, params object[] pList)
        {
            if (dlg == null)
                return;
            if (target != null && target.InvokeRequired)
                target.BeginInvoke(dlg, pList);
            else
                dlg.DynamicInvoke(pList);
        }

        private void Run()
        {
            try
            {
                DoWork();
            }
            catch (Exception e)
            {
                log.Error(GetType().Name + " failed.", e);
            }
            finally
            {
                Stopped();
            }
        }

        private void Stopped()
        {
            lock (sync)
            {
                running = false;
                Monitor.PulseAll(sync);
            }
        }
    }
}
