using System;
using System.Text;
using System.IO;
using System.Net;
using System.Web;

namespace MILATIA.Net.Transfer
{
    public class HttpPostTransfer:BaseTransfer
    {
        /// <summary>
        /// Same as SendRequest, but posts data as given, with no Data= field and no URL encoding.
        /// </summary>
        public string SendRequest2(String data)
        {
            try
            {
                //eğer data boşsa getirecek de bişi yok. 
                if (data == null || data=="") { return "0"; }

                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(this.Credentials.Url);
                request.Method = "POST";
                if (this.Credentials.Proxy != null)
                    request.Proxy = this.Credentials.Proxy.GetWebProxy(this.Credentials.Url);
                if (this.Credentials.UserName != String.Empty && this.Credentials.Password != String.Empty)
                {
                    request.Credentials = Credentials;
                }

                byte[] byteArray = Encoding.ASCII.GetBytes(data);

                // Set the ContentType property of the WebRequest.
                request.ContentType = "application/x-www-form-urlencoded";
                // Set the ContentLength property of the WebRequest.
                request.ContentLength = byteArray.Length;

                // Get the request stream.
                Stream dataStream = request.GetRequestStream();

                // Write the data to the request stream.
                dataStream.Write(byteArray, 0, byteArray.Length);

                // Get the response.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                // Get the stream containing content returned by the server.
                Stream responseStream = response.GetResponseStream();

                byte[] oneByte = new byte[1];
                string responseFromServer = "";
                int bytesRead = responseStream.Read(oneByte, 0, 1);

                while (bytesRead > 0)
                {
                    responseFromServer += Convert.ToChar(oneByte[0]).ToString();
                    bytesRead = responseStream.Read(oneByte, 0, 1);
                }

                // Clean up the streams.
                responseStream.Close();
                response.Close();
                dataStream.Close();
                
                return responseFromServer;

            }
            catch (Exception ex)
            {
                MILATIA.Base.Helper.LogHelper.Add(ex.Message + " - " + ex.StackTrace);
                return "0";
            }
        }

        /// <summary>
        /// Hides BaseTransfer.SendRequest. Returns the reply body, or "0" on empty input or any
        /// exception, so a server reply of "0" cannot be told apart from a failure.
        /// </summary>
        public string SendRequest(String data)
        {
            try
            {
                //eğer data boşsa getirecek de bişi yok. 
                if (data == null || data == "") { return "0"; }

                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(this.Credentials.Url);
                request.Method = "POST";
                // Proxy is never created by Credentials; without one the request keeps the
                // framework's default proxy.
                if (this.Credentials.Proxy != null)
                    request.Proxy = this.Credentials.Proxy.GetWebProxy(this.Credentials.Url);
                // Login is attached only when both user name and password are non-empty.
                if (this.Credentials.UserName != String.Empty && this.Credentials.Password != String.Empty)
                {
                    // Credentials derives from NetworkCredential, so the whole object can serve as
                    // the request's login.
                    request.Credentials = Credentials;
                }

                // Data is URL-encoded twice and sent as the Data field. For example, "a b" becomes
                // "a+b", then "a%2bb", so the receiver must decode twice.
                string str = "Data=" + HttpUtility.UrlEncode(HttpUtility.UrlEncode(data));
                // ASCII encoding turns any non-ASCII character into '?', so the encoded string
                // must stay within ASCII.
                byte[] byteArray = Encoding.ASCII.GetBytes(str);

                // Set the ContentType property of the WebRequest.
                request.ContentType = "application/x-www-form-urlencoded";
                // Set the ContentLength property of the WebRequest.
                request.ContentLength = byteArray.Length;

                // Get the request stream.
                Stream dataStream = request.GetRequestStream();

                // Write the data to the request stream.
                dataStream.Write(byteArray, 0, byteArray.Length);

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();

                byte[] oneByte = new byte[1];
                string responseFromServer = "";
                // The reply is read one byte at a time until Read returns 0.
                int bytesRead = responseStream.Read(oneByte, 0, 1);

                while (bytesRead > 0)
                {
                    // Each byte becomes one char on its own, so a multi-byte UTF-8 character comes
                    // out as several separate chars.
                    responseFromServer += Convert.ToChar(oneByte[0]).ToString();
                    bytesRead = responseStream.Read(oneByte, 0, 1);
                }

                // Clean up the streams.
                responseStream.Close();
                response.Close();
                dataStream.Close();

                return responseFromServer;

            }
            catch (Exception ex)
            {
                // Every failure is logged with its message and stack trace before "0" is returned.
                MILATIA.Base.Helper.LogHelper.Add(ex.Message + " - " + ex.StackTrace);
                return "0";
            }
        }
    }
}
