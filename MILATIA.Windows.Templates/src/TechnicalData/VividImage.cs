/*
 * Wraps a single bitmap in an overridable property; the setter replaces the reference without
 * disposing the old bitmap.
 */
using System.Drawing;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.TechnicalData {
    public abstract class VividImage {
		#region Members
		protected Bitmap _Image;
		#endregion

		#region Properties
		public virtual Bitmap Image {
			get {
				return this._Image;
			}
			set {
				this._Image = value;
			}
		}
		#endregion
	}
}
