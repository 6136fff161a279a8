using System;
using System.Collections.Generic;

namespace MILATIA.User
{
	/// <summary>
	/// ComboLöser für Zusatzsystem
	/// seit 07.02.2013
	/// </summary>
	[Serializable]
	public class ExternSystem
	{
		/// <summary>
		/// Key ist die Id des Zusatzsystems
		/// </summary>
		public Dictionary<int, Dictionary<string, ModuleAddOn>> AddOns { get; set; }
		/// <summary>
		/// Dictionary aller Zusatzsystem EParameter()
		/// </summary>
		public Dictionary<EParameter, KeyValue> Parameter { get; set; }
		/// <summary>
		/// Backup der Beschreibung des Systems z:B "STAMM"
		/// </summary>
		public string Description { get; set; }
		/// <summary>
		/// Id des Zusatzsystems
		/// </summary>
		public int ID { get; set; }
	}
	[Serializable]
	public class KeyValueAddons
	{
		private short _Key;
		private string _Value;
		private short? _Mode;

		public short? Mode
		{
			get
			{
				return _Mode;
			}
			set
			{
				_Mode = value;
			}
		}

		public string Value
		{
			get
			{
				return _Value;
			}
			set
			{
				_Value = value;
			}
		}

		public short Key
		{
            get
            {
                return _Key;
            }
            set
            {
                _Key = value;
            }
		}
	}

    /// <summary>
    /// Key, value and mode of a user, module or extern-system parameter; the shape of KeyValueAddons.
    /// </summary>
    [Serializable]
    public class KeyValue : KeyValueAddons
    {
    }

    [Serializable]
    public class ManagedUserParams
    {
        private List<KeyValue> _Adress;
        private string _KndNr;

        /// <summary>
        /// Kundennummer
        /// </summary>
        public string KndNr
        {
            get { return _KndNr; }
            set { _KndNr = value; }
        }

        /// <summary>
        /// Liste der benötigten Adressdaten
        /// </summary>
        public List<KeyValue> Adress
        {
            get { return _Adress; }
            set { _Adress = value; }
        }
    }
}
