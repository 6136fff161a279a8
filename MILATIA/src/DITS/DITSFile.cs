/*
 * Downloads one remote resource to a local file through WebRequest in two steps that DITSJob
 * drives from its worker thread. CheckConnect sends a request only to learn the content length.
 * DownloadFile then sends a second request and copies the response in blocks. The job's Stop,
 * Pause and Resume events change _Status, and the download loop polls that field between blocks.
 * Failures are not thrown to the caller; they are stored in _Exception and the status becomes
 * Error.
 */
using System;
using System.IO;
using System.Net;
using MILATIA.Base.Collections;


namespace MILATIA.DITS
{
	public class DITSFile
	{
		protected string _LocalFileName;
		protected string _RemoteFileName;
		protected IWebProxy _Proxy;
		protected long _BytesTotal;
		protected long _BytesTransferred;
		protected EDITSStatus _Status;
		protected Exception _Exception;

		public virtual string LocalFileName { get { return _LocalFileName; } }
		public virtual string RemoteFileName { get { return _RemoteFileName; } }
		public virtual long BytesTotal { get { return _BytesTotal; } }
		public virtual long BytesTransferred { get { return _BytesTransferred; } }
		public virtual EDITSStatus Status { get { return _Status; } }
		public Exception Exception { get { return _Exception; } }

		internal DITSFile(DITSJob ditsJob, string localFileName, string remoteFileName) : this(ditsJob, localFileName, remoteFileName, null) { }
		/// <summary>
		/// Each read asks for 51200 bytes (50 KiB).
		/// </summary>
		protected int _DownloadBlockSize = 51200;
		internal DITSFile(DITSJob ditsJob, string localFileName, string remoteFileName, IWebProxy proxy)
		{
			_LocalFileName = localFileName;
			_RemoteFileName = remoteFileName;
			_Proxy = proxy;
			// Hooking into the job lets job-level Stop, Pause and Resume change this file's
			// status, including while DownloadFile is running.
			ditsJob.StopTransfer += new NormGenericDelegate<DITSJob>(this.StopTransfer);
			ditsJob.PauseTransfer += new NormGenericDelegate<DITSJob>(this.PauseTransfer);
			ditsJob.ResumeTransfer += new NormGenericDelegate<DITSJob>(this.ResumeTransfer);
		}

		internal virtual void CheckConnect()
		{
			try
			{
				// A Paused or Cancelled status set before connecting is kept, so an early pause or
				// stop is not overwritten.
				if ((_Status != EDITSStatus.Paused) && (_Status != EDITSStatus.Cancelled))
					_Status = EDITSStatus.Connecting;

				if (File.Exists(_LocalFileName))
				{
					FileAttributes f = File.GetAttributes(_LocalFileName);
					if ((f & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						// The flag is known to be set here, so subtracting it clears exactly that
						// bit. File.Create can then overwrite the file.
						f -= FileAttributes.ReadOnly;
						File.SetAttributes(_LocalFileName, f);
					}
				}

				WebRequest req = WebRequest.Create(_RemoteFileName);
				req.Headers.Add("Cache-control", "no-cache");
				req.Headers.Add("Pragma", "no-cache");
				if (_Proxy != null)
					req.Proxy = _Proxy;
				WebResponse resp = req.GetResponse();
				// This length bounds the loop in DownloadFile, so CheckConnect must run first. If
				// the server sends no length (-1), the loop never runs and the file ends in Error.
				_BytesTotal = resp.ContentLength;
				_BytesTransferred = 0;
				resp.Close();
				if (_Status == EDITSStatus.Connecting)
					_Status = EDITSStatus.Connected;
			}
			catch (Exception ex)
			{
				_Exception = ex;
				_Status = EDITSStatus.Error;
			}
		}

		internal virtual void DownloadFile()
		{
			BinaryReader br = null;
			BinaryWriter bw = null;
			try
			{

				WebRequest req = WebRequest.Create(_RemoteFileName);
				req.Headers.Add("Cache-control", "no-cache");
				req.Headers.Add("Pragma", "no-cache");
				if (_Proxy != null)
					req.Proxy = _Proxy;
				br = new BinaryReader(req.GetResponse().GetResponseStream());
				bw = new BinaryWriter(File.Create(_LocalFileName));

				// As in CheckConnect, a pause or stop that arrives while the request is opening is
				// kept.
				if ((_Status != EDITSStatus.Paused) && (_Status != EDITSStatus.Cancelled))
					_Status = EDITSStatus.Transferring;

				long bytesRead = 0;
				while (bytesRead < _BytesTotal)
				{
					// Pausing waits in 2 ms sleeps until ResumeTransfer sets Transferring or
					// StopTransfer sets Cancelled.
					if (_Status == EDITSStatus.Paused)
						// Pausieren
						while ((_Status != EDITSStatus.Transferring) && (_Status != EDITSStatus.Cancelled))
							System.Threading.Thread.Sleep(2);

					if (_Status == EDITSStatus.Cancelled)
						// Abbruch
						break;

					// ReadBytes may return fewer bytes than a block; the counter advances by the
					// bytes actually read.
					byte[] data = br.ReadBytes(_DownloadBlockSize);
					// An empty read means the stream ended before _BytesTotal was reached. The
					// check after the loop then turns this into an error.
					if (data.Length == 0)
						break;
					bw.Write(data);
					bw.Flush();
					bytesRead += data.Length;
					// The counter is capped at the total.
					if (bytesRead >= _BytesTotal)
						_BytesTransferred = _BytesTotal;
					else
						_BytesTransferred = bytesRead;
				}

				bw.Close();
				br.Close();

				// Both conditions are needed. For example, with a total of 120000 and full blocks,
				// the counter goes 51200, 102400, 120000 and the file is Completed. A stream that
				// ends early, or a pause still pending here, leads to the throw below.
				if ((_Status == EDITSStatus.Transferring) && (_BytesTransferred == _BytesTotal))
				{
					_Status = EDITSStatus.Completed;
				}
				else if (_Status != EDITSStatus.Cancelled)
				{
					// This is caught just below and recorded as Error with this exception.
					throw new Exception("Unknown error");
				}
			}
			catch (Exception ex)
			{
				_Exception = ex;
				_Status = EDITSStatus.Error;
			}
			finally
			{
				if (br != null)
					br.Close();
				try
				{
					if (bw != null)
						bw.Close();
				}
				catch (IOException)
				{
					// A write that failed fails again when the writer flushes on close; the
					// error is already recorded above.
				}
			}
		}

		/// <summary>
		/// A stop never overrides Completed or Error. Pause does not override Cancelled, and Resume
		/// acts only on Paused, so a cancelled file stays cancelled.
		/// </summary>
		protected virtual void StopTransfer(DITSJob value)
		{
			if ((_Status != EDITSStatus.Completed) && (_Status != EDITSStatus.Error))
				_Status = EDITSStatus.Cancelled;
		}
		protected virtual void PauseTransfer(DITSJob value)
		{
			if ((_Status != EDITSStatus.Completed) && (_Status != EDITSStatus.Error) && (_Status != EDITSStatus.Cancelled))
				_Status = EDITSStatus.Paused;
		}
		protected virtual void ResumeTransfer(DITSJob value)
		{
			if (_Status == EDITSStatus.Paused)
				_Status = EDITSStatus.Transferring;
		}
	}
}
