/*
 * Abstract serializable template linking a Motor to a build-year range, with all properties
 * virtual and tagged ConfigureProperty in Advanced mode.
 */
using System;

using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Vehicles
{
	[Serializable()]
	[ConfigureClass()]
	public abstract class NkwSubTypMotor: TemplateBase
	{

		/// <summary>
		/// Null until a Motor is assigned.
		/// </summary>
		private Motor _motor;
		[ConfigureProperty("Motor",ConfigMode=EConfigMode.Advanced)]
		public virtual Motor Motor
		{
			get
			{
				return _motor;
			}
			set
			{
				_motor = value;
			}
		}
		
		
		/// <summary>
		/// Non-nullable, so an unset date reads DateTime.MinValue. Nothing checks BaujahrVon
		/// against BaujahrBis.
		/// </summary>
		private DateTime _bjvon;
		[ConfigureProperty("BaujahrVon",ConfigMode=EConfigMode.Advanced)]
		public virtual DateTime BaujahrVon
		{
			get
			{
				return _bjvon;
			}
			set
			{
				_bjvon = value;
			}
		}
		
		
		private DateTime _bjbis;
		[ConfigureProperty("BaujahrBis",ConfigMode=EConfigMode.Advanced)]
		public virtual DateTime BaujahrBis
		{
			get
			{
				return _bjbis;
			}
			set
			{
				_bjbis = value;
			}
		}
	}
}
