using System;

namespace MILATIA.Base.Exceptions
{
    /// <summary>
    /// WebService exception. forwards errorcode infornation from appliation server.
    /// </summary>
    public class WebServiceException : ApplicationException
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public WebServiceException()
        {
        }

        #region Properties
        /// <summary>
        /// Hides Exception.Message instead of overriding it, so code holding an Exception reference
        /// reads the base message.
        /// </summary>
        public string Message { get; set; }
        public int ErrorCode { get; set; }
        public int ErrorId { get; set; }
        public string ErrorMessage { get; set; }
        #endregion
    }
}
