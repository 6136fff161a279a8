using System;

namespace MILATIA.Net.Transfer
{
    /// <summary>
    /// Tüm datayı aktarmak çeken sınıfların implement edilmesi gereken base sınıf
    /// Proxy ve Crdentială kolay erişimi sağlar
    /// </summary>
    public class BaseTransfer
    {
        private Credentials _credentials;
        
        public BaseTransfer() 
        {
            _credentials = new Credentials();
        }

        public Credentials Credentials
        {
            get { return _credentials; }
            set { _credentials = value; }
        }

        /// <summary>
        /// Sets Credentials, then calls the non-virtual SendRequest(String) of this class, so the
        /// result is always false even on a derived instance.
        /// </summary>
        public bool SendRequest(Credentials cred, String data)
        {
            this.Credentials = cred;
            return SendRequest(data);
        }

        /// <summary>
        /// Placeholder that always returns false. HttpPostTransfer hides it with a string-returning
        /// method rather than overriding it.
        /// </summary>
        public bool SendRequest(String data)
        {
            return false;
        }
    }
}
