using System;

namespace MILATIA.Configuration
{
	/// <summary>
	/// Loads the stored configuration of a settings object through ManagedConfiguration, from the
	/// file named after the object's assembly with the extension .dcf (e.g.
	/// MILATIA.Dal.TechnicalData.Online.dcf), relative to the current directory.
	/// </summary>
	public class Configure
	{
		public void LoadConfig(object obj)
		{
			new ManagedConfiguration().Load(obj, obj.GetType().Assembly.GetName().Name + ".dcf");
		}
	}
}
