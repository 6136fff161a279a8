using System;
using System.Reflection;
using System.Windows.Forms;

namespace MILATIA.Modules
{
    /// <summary>
    /// Attributes, die die Modul-Dlls mit Informationen versorgt
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
    public class AssemblyModuleAttribute : Attribute
    {
		/// <summary>
		/// Defaults to an empty string, never null, when a module assembly does not set InitClass.
		/// </summary>
		private string _initClass = "";
		/// <summary>
		/// Assemblies that omit ModuleMode get Form. Only one instance per assembly is allowed,
		/// because AllowMultiple is false.
		/// </summary>
		private EModuleMode _mMode = EModuleMode.Form;
		public AssemblyModuleAttribute()
		{
		}
        /// <summary>
        /// Gibt den/die Namen der Klasse zurück, die das Modul-Interface implementiert hat
        /// </summary>
        public string InitClass
        {
            get
            {
                return _initClass;
            }
            set
            {
                _initClass = value;
            }
        }
        /// <summary>
        /// Gibt den Modus wieder, in dem das Modul angezeigt werden kann
        /// </summary>
        public EModuleMode ModuleMode
        {
            get
            {
                return _mMode;
            }
            set 
            {
                _mMode = value;
            }
        }

    }
}
