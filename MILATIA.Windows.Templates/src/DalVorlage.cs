using System;

namespace MILATIA.Windows.Templates
{
	/// <summary>
	/// Shared state for data services. The fields are protected, so only subclasses set them; the
	/// getters below are read-only.
	/// </summary>
	[Serializable]
	public abstract class DalVorlage : IManagedDal
	{
		protected string _dalSource = "";
		protected string _dalVersion = "";
		protected string _dalName = "";
		protected EDalTyp _dalType;
		protected string _dataSourceVersion = "";
		protected bool _dataSourceAvailable;
		protected EDalDataSourceTyp _dataSourceTyp;
		protected string _dataSourceName;
		protected string _guid = "";
		protected IDalManager _dalManager;
		/// <summary>
		/// Starts at NONE and is the only field with a public setter.
		/// </summary>
		private EDalStatus _status = EDalStatus.NONE;

		#region DalVorlage Member
		/// <summary>
		/// Gets / Sets the DalManager
		/// </summary>
		public virtual IDalManager DalManager 
		{
			get { return _dalManager; }
			set { _dalManager = value; }
		}
		/// <summary>
		/// Gets the DataSourceTyp
		/// </summary>
		public virtual EDalDataSourceTyp DataSourceTyp 
		{ 
			get { return _dataSourceTyp;  }
		}
		/// <summary>
		/// Gets the DataSourceAvailable
		/// </summary>
		public virtual bool DataSourceAvailable 
		{ 
			get { return _dataSourceAvailable;  }
		}
		/// <summary>
		/// Gets the DataSourceName
		/// </summary>
		public virtual string DataSourceName
		{ 
			get { return _dataSourceName;  }
		}

		/// <summary>
		/// Gets the DataSourceVersion
		/// </summary>
		public virtual string DataSourceVersion
		{
			get { return _dataSourceVersion; }
		}

		/// <summary>
		/// Gets the DalVersion
		/// </summary>
		public virtual string DalVersion
		{ 
			get { return _dalVersion;  }
		}
		/// <summary>
		/// Gets the DalTyp
		/// </summary>
		public virtual EDalTyp DalTyp
		{ 
			get { return _dalType;  }
		}
		/// <summary>
		/// Gets the DalName
		/// </summary>
		public virtual string DalName
		{ 
			get { return _dalName;  }
		}
		/// <summary>
		/// Gets the Guid
		/// </summary>
		public virtual string Guid
		{ 
			get { return _guid;  }
		}
		/// <summary>
		/// Forces a reload of data from Datasource
		/// </summary>
		public virtual void ResetDal() 
		{
			
		}

		/// <summary>
		/// Subclasses must override the start, stop, check, login and IsStarted members, because
		/// the base versions throw.
		/// </summary>
		public virtual void Start(IDalManager dalManager)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public virtual void Stop()
		{
			throw new Exception("The method or operation is not implemented.");
		}
		public virtual void Check()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public virtual int? Login() 
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		#region IManagedDal Member


		public EDalStatus Status
		{
			get { return _status; }
			set { _status = value; }
		}

		public virtual bool IsStarted
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		public virtual bool KeepAlliveWebSvc
		{
			get { return _dalManager != null && _dalManager.KeepAllive; }
		}


		#endregion
		/// <summary>
		/// Virtual so subclasses can supply their own add and remove handling.
		/// </summary>
		public virtual event DataSourceAvailableChangedDelegate EventDataSourceAvailableChanged;
	}
}
