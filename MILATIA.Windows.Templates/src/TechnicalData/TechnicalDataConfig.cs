/*
 * Holds a configuration file name and the data and lookup service URLs; the two URLs start null
 * until assigned.
 */
using System;

namespace MILATIA.Windows.Templates.TechnicalData {
    public abstract class TechnicalDataConfig : TemplateBase {
		#region Members
		protected string _FileNameConfig = "MILATIA.Dal.TechnicalData.Online.dcf";
		/// <summary>
		/// Formatters that honor NonSerialized skip this field, so it is null after deserialization
		/// and must be set again.
		/// </summary>
		[NonSerialized]
		protected TechnicalData _TechnicalData;
		protected string _UrlDataService;
		protected string _UrlLookupService;
		#endregion

		#region Properties
		public virtual string UrlDataService {
			get {
				return this._UrlDataService;
			}
			set {
				this._UrlDataService = value;
			}
		}

		public virtual string UrlLookupService {
			get {
				return this._UrlLookupService;
			}
			set {
				this._UrlLookupService = value;
			}
		}
		#endregion
	}
}
