/*
 * Abstract template holding three graphic strings, for engine, transmission and general use, plus
 * a text string, each defaulting to empty. None of its properties is virtual or tagged for
 * configuration.
 */
using MILATIA.Collections;
using MILATIA.Configuration;
using MILATIA.Windows.Templates.Vehicles;
using System.Xml.Serialization;

namespace MILATIA.Windows.Templates.ServiceData
{
	/// <summary>
	/// Vorlage einer Typschild-Grafik für ein Modell/ Fahrzeug
	/// </summary>
	/// 
	public abstract class TypSchilder: TemplateBase
	{
		
		/// <summary>
		/// With empty-string defaults, a length check is enough for an unset value; the setters
		/// still store null if given it.
		/// </summary>
		private string _grafik_motor="";
		public string GrafikMotor
		{
			get
			{
				return _grafik_motor;
			}
			set
			{
				_grafik_motor=value;
			}
		}

		
		private string _grafik_transmission="";
		public string GrafikTransmission
		{
			get
			{
				return _grafik_transmission;
			}
			set
			{
				_grafik_transmission=value;
			}
		}

		
		private string _grafik_general="";
		public string GrafikGeneral
		{
			get
			{
				return _grafik_general;
			}
			set
			{
				_grafik_general=value;
			}
		}

		
		private string _text="";
		public string Text
		{
			get
			{
				return _text;
			}
			set
			{
				_text=value;
			}
		}
	}
}
