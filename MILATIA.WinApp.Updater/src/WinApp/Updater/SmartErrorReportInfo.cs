using System.Net.Sockets;
using System.Security.Permissions;
using System.Management;
using System.Security.Principal;

using MILATIA.NemoKat.Config;


namespace MILATIA.WinApp.Updater
{
}
