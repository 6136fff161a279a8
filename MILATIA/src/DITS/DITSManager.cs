/*
 * Creates DITSJob instances, keeps them in a dictionary keyed by job name, and re-raises each
 * job's completion and error as JobCompleted and JobError.
 */
using System;
using MILATIA.Collections;


namespace MILATIA.DITS
{
	public class DITSManager
	{
		protected ManagedDictionary<string, DITSJob> _Jobs;

		public virtual ManagedDictionary<string, DITSJob> Jobs { get { return _Jobs; } }

		public event NormGenericDelegate<DITSJob> JobCompleted;
		public event NormTwoGenericsDelegate<DITSJob, Exception> JobError;

		public DITSManager()
		{
			_Jobs = new ManagedDictionary<string, DITSJob>();
		}

		public virtual DITSJob CreateJob(string jobName, bool stopOnError)
		{
			return CreateJob(jobName, stopOnError, null);
		}
		public virtual DITSJob CreateJob(string jobName, bool stopOnError, System.Net.IWebProxy proxy)
		{
			DITSJob ditsJob;
			if (proxy == null)
				ditsJob = new DITSJob(this, jobName, stopOnError);
			else
				ditsJob = new DITSJob(this, jobName, stopOnError, proxy);
			ditsJob.TransferCompleted += new NormGenericDelegate<DITSJob>(this.DITSJob_TransferCompleted);
			ditsJob.TransferError += new NormTwoGenericsDelegate<DITSJob, Exception>(this.DITSJob_TransferError);
			// A second job with the same name replaces the stored entry. The earlier job is still
			// wired to this manager's handlers and keeps raising events.
			_Jobs[jobName] = ditsJob;
			return _Jobs[jobName];
		}

		private void DITSJob_TransferCompleted(DITSJob value)
		{
			if (JobCompleted != null)
				JobCompleted(value);
		}
		private void DITSJob_TransferError(DITSJob firstValue, Exception secondValue)
		{
			if (JobError != null)
				JobError(firstValue, new Exception(string.Format("Error processing job '{0}'", firstValue.JobName), secondValue));
		}

	}
}
