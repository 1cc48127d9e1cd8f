using System;
using System.Threading;
using System.Xml.Serialization;

namespace Scheduler
{
    /// <summary>
    /// Started when the scheduled time comes.
    /// </summary>
    public delegate void DTaskStart();

    /// <summary>
    /// The work a schedule runs; its callback is set by the program and is not saved.
    /// </summary>
    public class CTask
    {
        private DTaskStart m_StartCallback = null;

        [XmlIgnore]
        public DTaskStart StartCallback
        {
            get { return m_StartCallback; }
            set { m_StartCallback = value; }
        }
    }

    /// <summary>
    /// When a task runs: first at StartTime, then every IntervalMinutes (once only when it is 0).
    /// Saved with XmlSerializer, each property as an element named after it.
    /// </summary>
    public class CSchedulation
    {
        private DateTime m_StartTime = DateTime.Today.AddDays(1);
        private int m_IntervalMinutes = 24 * 60;
        private CTask m_Task = new CTask();

        public DateTime StartTime
        {
            get { return m_StartTime; }
            set { m_StartTime = value; }
        }

        public int IntervalMinutes
        {
            get { return m_IntervalMinutes; }
            set { m_IntervalMinutes = value; }
        }

        [XmlIgnore]
        public CTask Task
        {
            get { return m_Task; }
            set { m_Task = value; }
        }

        /// <summary>
        /// The first run at or after the given time, or DateTime.MaxValue when there is none.
        /// </summary>
        public DateTime NextRun(DateTime after)
        {
            if (m_StartTime >= after)
                return m_StartTime;
            if (m_IntervalMinutes <= 0)
                return DateTime.MaxValue;
            long interval = TimeSpan.FromMinutes(m_IntervalMinutes).Ticks;
            long missed = (after.Ticks - m_StartTime.Ticks + interval - 1) / interval;
            return new DateTime(m_StartTime.Ticks + missed * interval);
        }
    }

    /// <summary>
    /// Runs the task of its schedule at the schedule's times on a timer thread, until stopped.
    /// </summary>
    public class CScheduler
    {
        private CSchedulation m_Schedulation = new CSchedulation();
        private Timer m_Timer = null;
        private DateTime m_Next = DateTime.MaxValue;

        public CSchedulation Schedulation
        {
            get { return m_Schedulation; }
            set { m_Schedulation = value; }
        }

        public void StartScheduling()
        {
            lock (this)
            {
                StopScheduling();
                m_Timer = new Timer(OnTimer);
                Arm(DateTime.Now);
            }
        }

        public void StopScheduling()
        {
            lock (this)
            {
                if (m_Timer != null)
                    m_Timer.Dispose();
                m_Timer = null;
            }
        }

        private void Arm(DateTime now)
        {
            m_Next = m_Schedulation.NextRun(now);
            if (m_Next == DateTime.MaxValue)
                return;
            // The timer is re-armed in steps of at most a day, so a far start time does not
            // overflow its due time and a clock change is caught up.
            double wait = Math.Min((m_Next - now).TotalMilliseconds, TimeSpan.FromDays(1).TotalMilliseconds);
            m_Timer.Change((long)Math.Max(0, wait), Timeout.Infinite);
        }

        private void OnTimer(object state)
        {
            lock (this)
            {
                if (m_Timer == null)
                    return;
                DateTime now = DateTime.Now;
                if (now < m_Next)
                {
                    Arm(now);
                    return;
                }
            }
            DTaskStart task = m_Schedulation.Task.StartCallback;
            if (task != null)
                task();
            lock (this)
            {
                if (m_Timer != null)
                    Arm(DateTime.Now.AddMilliseconds(1));
            }
        }
    }
}
