using System;
using System.Net;

namespace MILATIA.Net.Transfer
{
    /// <summary>
    /// Authontificationu, urlyi proxyi setleyebileceğimiz bişi  
    /// </summary>
    public class Credentials : NetworkCredential
    {
        #region Variables
        private String _url;
        /// <summary>
        /// Not set by default; senders then keep the framework's default proxy.
        /// </summary>
        private Proxy _proxy;
        #endregion

        #region Properties

        /// <summary>
        /// Target address used both for the request and for picking the proxy.
        /// </summary>
        public String Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public Proxy Proxy
        {
            get { return _proxy; }
            set { _proxy = value; }
        }
        #endregion
    }

}
