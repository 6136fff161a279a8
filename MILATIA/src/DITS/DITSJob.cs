/*
 * Groups DITSFile downloads under one name and runs them on a background thread. The thread first
 * connects every file to learn its size, then downloads the files one at a time in list order.
 * Callers read the status and byte totals while the worker updates them. Stop, Pause and Resume
 * set the job status and raise the events each DITSFile subscribed to when it was added. Failures
 * are reported through TransferError, and with _StopOnError the worker returns after the first
 * failing file.
 */
using System;
using System.Net;
using System.Threading;
using MILATIA.Base.Collections;
using MILATIA.Collections;

namespace MILATIA.DITS
{
	public class DITSJob
	{
		protected string _JobName;
		protected ManagedBindingList<DITSFile> _Files;
		protected IWebProxy _Proxy;
		protected EDITSStatus _Status;
		protected int _FilesTransferred;
		protected int _FilesConnected;
		protected bool _StopOnError;

		public event NormGenericDelegate<DITSJob> StartTransfer;
		public event NormGenericDelegate<DITSJob> StopTransfer;
		public event NormGenericDelegate<DITSJob> PauseTransfer;
		public event NormGenericDelegate<DITSJob> ResumeTransfer;
		public event NormGenericDelegate<DITSJob> TransferCompleted;
		public event NormTwoGenericsDelegate<DITSJob, Exception> TransferError;

		public virtual string JobName { get { return _JobName; } }
		public virtual ManagedBindingList<DITSFile> Files { get { return _Files; } }
		public virtual EDITSStatus Status { get { return _Status; } }
		public virtual int FilesTotal { get { return _Files.Count; } }
		public virtual int FilesTransferred { get { return _FilesTransferred; } }
		public virtual long BytesTotal
		{
			get
			{
				// Per-file sizes are only known after CheckConnect, so -1 is returned until the
				// connect phase is over.
				if ((_Status == EDITSStatus.NONE) || (_Status == EDITSStatus.Connecting))
					return -1;

				long res = 0;
				foreach (DITSFile ditsFile in _Files)
				{
					res = res + ditsFile.BytesTotal;
				}
				return res;
			}
		}
		public virtual long BytesTransferred
		{
			get
			{
				if ((_Status == EDITSStatus.NONE) || (_Status == EDITSStatus.Connecting))
					return -1;

				long res = 0;
				foreach (DITSFile ditsFile in _Files)
				{
					res = res + ditsFile.BytesTransferred;
				}
				return res;
			}
		}

		internal DITSJob(DITSManager ditsManager, string jobName, bool stopOnError) : this(ditsManager, jobName, stopOnError, null) { }
		internal DITSJob(DITSManager ditsManager, string jobName, bool stopOnError, IWebProxy proxy)
		{
			_JobName = jobName;
			_StopOnError = stopOnError;
			_Proxy = proxy;
			_Files = new ManagedBindingList<DITSFile>();
		}

		public virtual void AddFile(string localFileName, string remoteFileName)
		{
			DITSFile ditsFile;
			if (_Proxy == null)
				ditsFile = new DITSFile(this, localFileName, remoteFileName);
			else
				ditsFile = new DITSFile(this, localFileName, remoteFileName, _Proxy);
			_Files.Add(ditsFile);
		}

		public virtual void Start()
		{
			if (_Files.Count == 0)
				return;

			// A background thread does not keep the process alive once the foreground threads end.
			System.Threading.Thread thrStartTransfer = new Thread(new ThreadStart(DITSJob_StartTransfer));
			thrStartTransfer.IsBackground = true;
			thrStartTransfer.Start();

			// StartTransfer is raised on the caller's thread after the worker has started, so
			// handlers may run while files are already connecting.
			if (StartTransfer != null)
				StartTransfer(this);
		}

		private void DITSJob_StartTransfer()
		{
			_FilesTransferred = 0;
			_FilesConnected = 0;

			_Status = EDITSStatus.Connecting;
			foreach (DITSFile ditsFile in _Files)
			{
				// Cancellation is checked only between files; a file already connecting finishes
				// its own call first.
				if (_Status == EDITSStatus.Cancelled)
					return;
				ditsFile.CheckConnect();
				if (ditsFile.Status == EDITSStatus.Error)
				{
					// Once the status is Error, the switch to Transferring below is skipped. With
					// stopOnError false, the remaining files still download, but TransferCompleted
					// is never raised.
					_Status = EDITSStatus.Error;
					if (TransferError != null)
						TransferError(this, new Exception(string.Format("Error connecting file '{0}'", ditsFile.RemoteFileName), ditsFile.Exception));
					if (_StopOnError) return;
				}
			}
			if (_Status == EDITSStatus.Connecting)
			{
				_Status = EDITSStatus.Connected;
				// Connected is overwritten at once, so readers only ever see Transferring here.
				_Status = EDITSStatus.Transferring;
			}

			foreach (DITSFile ditsFile in _Files)
			{
				if (_Status == EDITSStatus.Cancelled)
					return;

				ditsFile.DownloadFile();
				// The count goes up for every file attempted, including files that end in Error or
				// Cancelled.
				_FilesTransferred++;

				if (ditsFile.Status == EDITSStatus.Error)
				{
					_Status = EDITSStatus.Error;
					if (TransferError != null)
						TransferError(this, new Exception(string.Format("Error downloading file '{0}'", ditsFile.RemoteFileName), ditsFile.Exception));
					if (_StopOnError) return;
				}
			}

			if (_Status != EDITSStatus.Error)
			{
				_Status = EDITSStatus.Completed;
				if (TransferCompleted != null)
					TransferCompleted(this);
			}
		}

		public virtual void Stop()
		{
			_Status = EDITSStatus.Cancelled;
			if (StopTransfer != null)
				StopTransfer(this);
		}
		public virtual void Pause()
		{
			_Status = EDITSStatus.Paused;
			if (PauseTransfer != null)
				PauseTransfer(this);
		}
		public virtual void Resume()
		{
			// The status becomes Transferring even if the job was never paused.
			_Status = EDITSStatus.Transferring;
			if (ResumeTransfer != null)
				ResumeTransfer(this);
		}
		public virtual void Reset()
		{
			_Status = EDITSStatus.NONE;
			_Files.Clear();
			_FilesTransferred = 0;
			_FilesConnected = 0;
		}

		protected virtual void DITSFile_TransferError(DITSFile firstValue, Exception secondValue)
		{
			// Wraps the file's exception with its remote name, the same way the worker's download
			// errors are wrapped.
			_Status = EDITSStatus.Error;
			if (TransferError != null)
				TransferError(this, new Exception(string.Format("Error downloading file '{0}'", firstValue.RemoteFileName), secondValue));
		}
	}
}
