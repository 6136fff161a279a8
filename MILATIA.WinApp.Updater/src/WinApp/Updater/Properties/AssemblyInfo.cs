using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("MILATIA.WinApp.Updater")]
[assembly: ComVisible(false)]

// Die folgende GUID bestimmt die ID der Typbibliothek; der Updater fragt mit ihr nach seinem eigenen Update.
[assembly: Guid("6f1d3a52-8c4e-4b7a-9e21-5d0b7c3f9a14")]

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
