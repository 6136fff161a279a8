/*
 * Abstract serializable Hauptarbeit subtype adding a three-state WkVF flag and a direction, both
 * Advanced-mode ConfigureProperty properties.
 */
using System;

using MILATIA.Collections;
using MILATIA.Configuration;
using MILATIA.Windows.Templates.Articles;

namespace MILATIA.Windows.Templates.RepairTimes
{
	[Serializable()]
	[ConfigureClass()]
	public abstract class VorFolgeArbeit: Hauptarbeit
	{
		/// <summary>
		/// Separate from the inherited Wk bitmap. Null means not set, which is distinct from false.
		/// </summary>
		private Nullable<bool> _wk=null;
		[ConfigureProperty("WkVF",ConfigMode=EConfigMode.Advanced)]
		public Nullable<bool> WkVF
		{
			get
			{
				return _wk;
			}
			set
			{
				_wk=value;
			}
		}

		
		/// <summary>
		/// Holds the zero value of EDirection until a direction is assigned.
		/// </summary>
		private EDirection _direction;
		[ConfigureProperty("Direction",ConfigMode=EConfigMode.Advanced)]
		public virtual EDirection Direction
		{
			get
			{
				return _direction;
			}
			set
			{
				_direction=value;
			}
		}		
	}
}
