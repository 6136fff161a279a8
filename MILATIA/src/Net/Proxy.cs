/*
 * Builds an IWebProxy for a target URL from proxy settings kept in this class. The configuration
 * layer reads and writes these settings through the members marked with ConfigureProperty. Those
 * members turn the enums into ints and pass the credentials through Rijndael encryption, while
 * code uses the plain properties. GetWebProxy picks the system default proxy or a custom address,
 * then returns either a proxy with credentials or an addressless proxy that bypasses the target
 * host.
 */
using System;
using System.Net;
using MILATIA.Configuration;

namespace MILATIA.Net
{
    [Serializable()]
    [ConfigureClass()]
    public class Proxy
    {
        [ConfigureProperty("Proxy-Verwendung")]
        public bool UseProxy { get { return _UseProxy; } set { _UseProxy = value; } }
        public EProxyMode ProxyMode { get { return _proxyMode; } set { _proxyMode = value; } }

        [ConfigureProperty("Proxy-Modus")]
        [Obsolete("Wird nur zur Hilfe der ManagedConfiguration benötigt", true)]
        public int ProxyModeInt { get { return (int)_proxyMode; } set { _proxyMode = (EProxyMode)value; } }
        public EProxyAuthMode ProxyAuthMode { get { return _proxyAuthMode; } set { _proxyAuthMode = value; } }

        [ConfigureProperty("Anmelde-Modus")]
        [Obsolete("Wird nur zur Hilfe der ManagedConfiguration benötigt", true)]
        public int ProxyAuthModeInt { get { return (int)_proxyAuthMode; } set { _proxyAuthMode = (EProxyAuthMode)value; } }

        [ConfigureProperty("Adresse des Proxy")]
        public string ProxyAdress { get { return _proxyAdress; } set { _proxyAdress = value; } }
        public string ProxyUserName { get { return _proxyUserName; } set { _proxyUserName = value; } }
        public string ProxyUserPassword { get { return _proxyUserPassword; } set { _proxyUserPassword = value; } }
        public string ProxyDomain { get { return _proxyDomain; } set { _proxyDomain = value; } }

        [ConfigureProperty("Benutzer am Proxy")]
        [Obsolete("Wird nur für die Config benötigt", true)]
        public string EncProxyUserName { get { return MILATIA.Cryptography.Rijndael.EncryptString(_proxyUserName); } set { _proxyUserName = Cryptography.Rijndael.DecryptString(value); } }

        [ConfigureProperty("Passwort am Proxy")]
        [Obsolete("Wird nur für die Config benötigt", true)]
        public string EncProxyUserPassword { get { return MILATIA.Cryptography.Rijndael.EncryptString(_proxyUserPassword); } set { _proxyUserPassword = Cryptography.Rijndael.DecryptString(value); } }

        [ConfigureProperty("Domain für die Anmeldedaten")]
        [Obsolete("Wird nur für die Config benötigt", true)]
        public string EncProxyDomain { get { return MILATIA.Cryptography.Rijndael.EncryptString(_proxyDomain); } set { _proxyDomain = Cryptography.Rijndael.DecryptString(value); } }

        /// <summary>
        /// The string fields start empty, so the Length check on the domain in GetWebProxy works
        /// unless a setter has assigned null.
        /// </summary>
        private string _proxyDomain = "";
        private EProxyAuthMode _proxyAuthMode = EProxyAuthMode.None;
        private EProxyMode _proxyMode;
        private string _proxyAdress = "";
        private string _proxyUserName = "";
        private string _proxyUserPassword = "";
        private bool _UseProxy;

        /// <summary>
        /// Gibt anhand der URL einen entsprechend passenden Proxy an
        /// </summary>
        /// <param name="url">URL, an dem evtl. zu überbrückende Netzwerkkommunikation passiert</param>
        /// <returns>Liefert einen Proxy, bzw. null bei leerer URL</returns>
        public IWebProxy GetWebProxy(string url)
        {
            IWebProxy oProxy = null;
            IWebProxy oReturn = null;

            // A null or empty URL returns null rather than a proxy object.
            if (url == null || (url.Length < 1)) return null;

            if (_UseProxy)
            {
                // Default uses WebRequest.DefaultWebProxy, and Custom builds a WebProxy with
                // bypassOnLocal set to true. Any other mode, or UseProxy being false, leaves
                // oProxy null and falls through to the bypass branch.
                if (ProxyMode == EProxyMode.Default)
                    oProxy = System.Net.WebRequest.DefaultWebProxy;
                else if (_proxyMode == EProxyMode.Custom)
                    oProxy = new System.Net.WebProxy(_proxyAdress, true);
            }

            // new Uri(url) throws UriFormatException for a malformed or relative URL.
            if (oProxy != null && oProxy.IsBypassed(new Uri(url)) == false)
            {
                // Copies only the resolved proxy address into a fresh WebProxy, so the credentials
                // below never go onto the shared default proxy.
                oReturn = new System.Net.WebProxy(oProxy.GetProxy(new Uri(url)));
                // Windows uses the current logon credentials. Custom passes a domain only when one
                // is set. None adds no credentials.
                if (this._proxyAuthMode == EProxyAuthMode.Windows)
                {
                    //Mit den aktuellen Anmeldedaten verwenden
                    ((WebProxy)oReturn).UseDefaultCredentials = true;
                }
                else if (ProxyAuthMode == EProxyAuthMode.Custom)
                {
                    //Benutzerdef. Anmeldedaten
                    if (_proxyDomain.Length > 0)
                        oReturn.Credentials = new NetworkCredential(_proxyUserName, _proxyUserPassword, _proxyDomain);
                    else
                        oReturn.Credentials = new NetworkCredential(_proxyUserName, _proxyUserPassword);
                }
            }
            else
            {
                oReturn = new System.Net.WebProxy();
                ((WebProxy)oReturn).BypassList = new string[] { new Uri(url).DnsSafeHost };
            }

            return oReturn;
        }
    }
}
