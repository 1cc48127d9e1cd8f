/*
 * Runs a producer-consumer queue on one worker thread. Start creates the thread, the queue and two
 * auto-reset events. AddQue enqueues under a lock and signals, and the worker drains the queue,
 * raising OnQue for each item outside the lock. Stop signals the worker, waits up to 500 ms, drops
 * pending items and aborts the thread if it is still alive. AddQue silently discards items when
 * the queuer is not started.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Collections;

namespace PortalBuilder.Base
{
	public class CQueuer<TObj> : IDisposable
	{

		#region Members definitions
		protected ThreadPriority m_ThreadPriority = ThreadPriority.Lowest;
		protected string m_Name = "QUEUER_THREAD";
		protected Thread m_Thread;
		/// <summary>
		/// This event sits at index 0 of the wait array, and WaitAny reports the lowest signalled
		/// index, so stop wins when both events are set.
		/// </summary>
		private AutoResetEvent m_StopEvent;
		private AutoResetEvent m_QueEvent;
		protected Queue<TObj> m_Queue;
		#endregion
		public event QueuerEventHandler<TObj> OnQue;
		#region  Ctors
		public CQueuer()
		{
		}
		public CQueuer(ThreadPriority thredPriority)
		{
			m_ThreadPriority = thredPriority;
		}
		public CQueuer(ThreadPriority thredPriority, string name)
			: this(thredPriority)
		{
			m_Name = name;
		}

		/// <summary>
		/// The finalizer stops the worker in case Dispose or Stop was never called.
		/// </summary>
		~CQueuer()
		{
			try
			{
				Stop();
			}
			catch (Exception)
			{
			}

		}
		#endregion

		#region public members
		public void Start()
		{
			// A second Start while running does nothing.
			if (m_Thread == null)
			{
				m_Thread = new Thread(new ThreadStart(OnThread));
				m_Thread.Priority = m_ThreadPriority;
				m_Thread.Name = m_Name;
				AutoResetEvent stopEvent = new AutoResetEvent(false);
				AutoResetEvent queEvent = new AutoResetEvent(false);
				m_StopEvent = stopEvent;
				m_QueEvent = queEvent;
				m_Queue = new Queue<TObj>();
				m_Thread.Start();
			}

		}

		public void Stop()
		{
			if (m_Thread != null)
			{
				if (m_StopEvent != null)
					m_StopEvent.Set();

				// The worker gets 500 ms to leave its loop before the fields are cleared.
				m_Thread.Join(500);
				if (m_Queue != null)
					m_Queue.Clear();
				m_StopEvent = null;
				m_QueEvent = null;
				m_Queue = null;
				if (m_Thread.IsAlive)
					m_Thread.Abort();
				m_Thread = null;
			}
		}
		#endregion
		#region private members
		private void OnThread()
		{
			try
			{
				AutoResetEvent[] events = new AutoResetEvent[2];
				events[0] = m_StopEvent;
				events[1] = m_QueEvent;
				while (true)
				{
					int res = WaitHandle.WaitAny(events);
					if (res == 0)
					{
						break;
					}

					// An auto-reset event can merge several Set calls into one wake-up, so the
					// whole queue is drained on each signal.
					bool empty = false;
					while (!empty)
					{
						try
						{
							TObj obj;
							lock (m_Queue)
							{
								if (m_Queue.Count == 0)
								{
									empty = true;
									// Setting empty before continue ends the drain loop once the
									// queue is empty.
									continue;
								}
								obj = m_Queue.Dequeue();
							}
							// Handler exceptions are swallowed, so one failing item does not end
							// the loop.
							if (OnQue != null)
							{

								try
								{
									OnQue(this, obj);
								}
								catch (Exception)
								{
								}
							}

						}
						catch (InvalidOperationException)
						{
							empty = true;
							m_Queue.Clear();
						}
						catch (Exception)
						{
							empty = true;
							m_Queue.Clear();
						}
					}// end while(!empty)
				}
			}
			catch (Exception)
			{
				// in rare cases memory alocation dalay could be occure and a Thread abort exception is thrown exiting succesful from event	
			}
		}
		#endregion
		#region public members
		public virtual void AddQue(TObj o)
		{
			if (m_Thread != null)
			{
				// Local copies keep a concurrent Stop, which nulls these fields, from breaking the
				// enqueue after the null check.
				Queue<TObj> queue = m_Queue;
				AutoResetEvent queEvent = m_QueEvent;
				if (queue != null && queEvent != null)
				{
					lock (queue)
					{
						{
							queue.Enqueue(o);
							queEvent.Set();
						}
					}
				}
			}
		}
		public void ClearQue()
		{
			if (m_Queue != null)
			{
				lock (m_Queue)
				{
					m_Queue.Clear();
				}
			}
		}
		#endregion

		#region IDisposabele Members
		public virtual void Dispose()
		{
			try
			{
				ClearQue();
				Stop();
			}
			catch (Exception)
			{
			}

		}
		#endregion


	}
}
