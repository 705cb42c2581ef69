/*
 * A handle for one scheduled action, whose completed flag and exception are filled in by the
 * scheduler, and Cancel asks the scheduler to drop it.
 */
using System;

namespace Intel.Security.Erm.Common.Scheduling
{
    public class VolatileTimerTask
    {
        internal int completed;
        internal Exception exception;
        private readonly Action action;
        private readonly DateTime runDate;

        internal VolatileTimerTask(Action action, DateTime runDate)
        {
            this.action = action;
            this.runDate = runDate;
        }

        /// <summary>
        /// The flag becomes 1 after the action has run, whether or not it threw, or after the task
        /// has been cancelled.
        /// </summary>
        public bool Completed => completed == 1;

        public DateTime RunDate => runDate;

        public Exception Exception => exception;

        public bool Cancel()
        {
            // Returns false once the scheduler has taken the task off its list, even if the action
            // is still running.
            return VolatileTaskScheduler.Remove(this);
        }

        internal Action Action => action;
    }
}
