using System;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.Articles
{
	/// <summary>
	/// Beschreibt ein Einspeiser-Logo
	/// </summary>
	[Serializable]
	[ConfigureClass]
	public abstract class EinspeiserLogo :TemplateBase
	{
	}
}
