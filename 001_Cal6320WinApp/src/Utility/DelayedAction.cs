using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cal6320WinApp.Utility
{

    /// <summary>
    /// A tool to delay the start of an action until X time has elapsed.  
    /// If the action is triggered again before X time has elapsed, 
    /// the time interval is recalculated using the latest information.
    /// 
    /// This class also simplifies the encapsulation of the action itself.
    /// </summary>
    public class DelayedAction
    {
        private Action<DelayedAction> _action;

        private Timer _timer;

        public DelayedAction()
        {
            _timer = new Timer() { Interval = 150, Enabled = false };
            this.Interval = 150;
            // The timer is disabled before the action runs, so each trigger fires it once. The
            // action receives this instance to read Parameters and Ctrl.
            _timer.Tick += (o, args) =>
            {
                _timer.Enabled = false;
                if (_action != null) _action(this);
            };
        }

        public int Interval { get { return _timer.Interval; } set {  _timer.Interval = value; } }

        public IEnumerable<Object> Parameters { get; set; }

        /// <summary>
        /// Assigning an action also restarts the countdown. Each assignment within Interval (150 ms
        /// by default) postpones the run, and only the last action assigned runs.
        /// </summary>
        public Action<DelayedAction> ElapsedAction
        {
            get { return _action; }
            set 
            { 
                if( _timer.Enabled ) Reset();
                else _timer.Start();
                _action = value;
            }
        }

        /// <summary>
        /// This restarts the countdown from zero even while it is running.
        /// </summary>
        public void Start()
        {
            Reset();
        }

        public Control Ctrl { get; set; }

        private void Reset()
        {
            _timer.Stop();
            _timer.Start();
        }

    }
}
