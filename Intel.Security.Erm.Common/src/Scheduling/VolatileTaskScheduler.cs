/*
 * Runs actions at chosen times on the thread pool, driven by one background thread that the static
 * constructor starts. Add puts a task into a list sorted by run time and pulses the lock. The
 * scheduler thread waits on that lock until the earliest task is due, then removes the task and
 * queues it to the thread pool, where any exception is recorded and the task is marked completed.
 * Remove takes a pending task out of the list and marks it completed. Tasks exist only in memory.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Intel.Security.Erm.Common.Scheduling
{
    public static class VolatileTaskScheduler
    {
        public static readonly TimeSpan MaxPassed;

        private static readonly object sync;
        private static Thread schedulerThread;

        private static SortedList<DateTime, VolatileTimerTask> tasks;

        static VolatileTaskScheduler()
        {
            // Add rejects times more than five seconds in the past, while times only slightly late
            // are accepted and run at once.
            MaxPassed = TimeSpan.FromSeconds( -5 );
            sync = new object();
            tasks = new SortedList<DateTime, VolatileTimerTask>();
            schedulerThread = new Thread( Scheduler );

            schedulerThread.Name = "NewTimerScheduler";
            // A background thread, so the endless scheduler loop does not keep the process alive.
            schedulerThread.IsBackground = true;
            schedulerThread.Start();
        }

        public static VolatileTimerTask Add(TimeSpan runAt, Action action)
        {
            var when = DateTime.Now.Add(runAt);
            return Add(when, action);
        }

        public static VolatileTimerTask Add(double milliseconds, Action action)
        {
            var when = DateTime.Now.AddMilliseconds(milliseconds);
            return Add(when, action);
        }

        public static VolatileTimerTask Add(DateTime runAt, Action action)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            // For example, a time 3 s ago gives -3 s, which is not below -5 s, so the task is
            // accepted and runs on the next pass, while a time 6 s ago throws.
            if (runAt - DateTime.Now < MaxPassed)
            {
                throw new InvalidOperationException("runAT is too far in the past.");
            }

            var timerTask = new VolatileTimerTask(action, runAt);

            lock (sync)
            {
                // Keys must be unique, so a second task with exactly the same run time is keyed a
                // tick later; it still runs at its own RunDate, after the first.
                DateTime key = timerTask.RunDate;
                while (tasks.ContainsKey(key)) key = key.AddTicks(1);
                tasks.Add(key, timerTask);
                // Wakes the scheduler from either wait, so that a new task due sooner than the
                // current head is not held until the old timeout ends.
                Monitor.Pulse(sync);
                return timerTask;
            }
        }

        public static bool Remove(VolatileTimerTask timerTask)
        {
            if (timerTask == null)
            {
                throw new ArgumentNullException("timerTask");
            }

            lock (sync)
            {
                // A linear search over the values, and a task that has already been handed to the
                // thread pool is no longer in the list, so the result is false.
                var index = tasks.IndexOfValue(timerTask);
                if (index > -1)
                {
                    tasks.RemoveAt(index);
                    // The task is marked completed even though its action never ran.
                    Interlocked.Exchange(ref timerTask.completed, 1);
                    return true;
                }
                return false;
            }
        }

        private static void Scheduler()
        {
            // The lock is held throughout the loop except inside Monitor.Wait, which releases it
            // so that Add and Remove can proceed.
            lock (sync)
            {
                while (true)
                {
                    WaitCallback callback = null;

                    while (tasks.Count == 0)
                    {
                        Monitor.Wait(sync);
                    }

                    var first = tasks.Values[0];

                    // A completed task at the head is dropped without running.
                    if (first.Completed)
                    {
                        tasks.RemoveAt( 0 );
                    }
                    else if (first.RunDate <= DateTime.Now)
                    {
                        tasks.RemoveAt( 0 );

                        if (callback == null)
                        {
                            //noinspection AccessToModifiedClosure
                            callback = delegate
                            {
                                try
                                {
                                    // Runs on a pool thread outside the lock, and an exception is
                                    // stored on the task instead of being rethrown.
                                    first.Action();
                                }
                                catch (Exception e)
                                {
                                    Interlocked.Exchange(ref first.exception, e);
                                }
                                // Set only after the action has returned or thrown, so Completed
                                // turns true once the run is over.
                                Interlocked.Exchange(ref first.completed, 1);
                            };
                        }
                        ThreadPool.QueueUserWorkItem(callback);
                    }
                    else
                    {
                        var interval = first.RunDate - DateTime.Now;
                        // If the due time has just passed, there is no wait, and the next pass
                        // runs the task.
                        if (interval.TotalMilliseconds > 0)
                        {
                            // Returns early when Add pulses the lock, and the head is then
                            // examined again.
                            Monitor.Wait(sync, interval);
                        }
                    }
                }
            }
        }
    }
}
