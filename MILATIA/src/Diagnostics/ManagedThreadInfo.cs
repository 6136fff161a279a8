/*
 * Records the id, name and priority of the thread that constructs it, as a serializable snapshot.
 * Later changes to that thread are not reflected.
 */
using System;
using System.Threading;

namespace MILATIA.Diagnostics
{

	[Serializable()]
	public class ManagedThreadInfo
	{
		private int _threadId;
		private string _threadName = "";
		private int _threadPriority;

		public int ThreadId
		{
			get
			{
				return _threadId;
			}
			set
			{
				_threadId = value;
			}
		}
		public string ThreadName
		{
			get
			{
				return _threadName;
			}
			set
			{
				_threadName = value;
			}
		}
		public int ThreadPriority
		{
			get
			{
				return _threadPriority;
			}
			set
			{
				_threadPriority = value;
			}
		}

		public ManagedThreadInfo()
		{
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_threadName = Thread.CurrentThread.Name;
			// The priority is stored as the int value of the ThreadPriority enum. The name is null
			// for an unnamed thread.
			_threadPriority = (int) Thread.CurrentThread.Priority;
		}
	}
}
