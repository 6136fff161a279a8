using System;
using MILATIA.Configuration;
using MILATIA.Base.Windows;

namespace MILATIA.Windows.Templates.Vehicles
{
	/// <summary>
	/// Beschreibt ein Getriebe
	/// </summary>
	[Serializable]
	[ConfigureClass]
	public abstract class Getriebe : Typenbasis
	{
	}
}
