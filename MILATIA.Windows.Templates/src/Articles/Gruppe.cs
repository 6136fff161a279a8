/*
 * Abstract serializable template for a group: a text, a nullable group id, a search tree id and a
 * sort number, each a virtual ConfigureProperty property in Advanced mode.
 */
using System;

using MILATIA.Collections;

using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Articles
{
	[Serializable()]
	[ConfigureClass()]
	public abstract class Gruppe : TemplateBase
	{
		private string _bez="";
		[ConfigureProperty("Bez",ConfigMode=EConfigMode.Advanced)]
		public virtual string Bez
		{
			get
			{
				return _bez;
			}
			set
			{
				_bez = value;
			}
		}
		
		/// <summary>
		/// Nullable but initialised to 0, so GruppenID reads 0, not null, until a caller assigns
		/// null explicitly.
		/// </summary>
		private short? _grpid=(short?)0;
		[ConfigureProperty("GruppenID",ConfigMode=EConfigMode.Advanced)]
		public virtual Nullable<short> GruppenID
		{
			get
			{
				return _grpid;
			}
			set
			{
				_grpid = value;
			}
		}
		
		/// <summary>
		/// Non-nullable, unlike GruppenID, so an unset tree id reads 0 and cannot be told apart
		/// from an explicit 0.
		/// </summary>
		private short _treeid;
		[ConfigureProperty("SuchbaumID",ConfigMode=EConfigMode.Advanced)]
		public virtual short SuchbaumID
		{
			get
			{
				return _treeid;
			}
			set
			{
				_treeid = value;
			}
		}
		
		private short _sortnr;
		[ConfigureProperty("SortNr",ConfigMode=EConfigMode.Advanced)]
		public virtual short SortNr
		{
			get
			{
				return _sortnr;
			}
			set
			{
				_sortnr = value;
			}
		}
		
	}
}
