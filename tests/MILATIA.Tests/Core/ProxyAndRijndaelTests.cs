using System;
using System.Net;
using MILATIA.Cryptography;
using MILATIA.Net;
using Xunit;

namespace MILATIA.Tests.Core
{
    public class ProxyAndRijndaelTests
    {
        [Fact]
        public void RijndaelRoundTripsAndHidesTheText()
        {
            string encrypted = Rijndael.EncryptString("geheim Passwort ä");
            Assert.NotEqual("geheim Passwort ä", encrypted);
            Assert.Equal("geheim Passwort ä", Rijndael.DecryptString(encrypted));
            Assert.Equal("", Rijndael.DecryptString(Rijndael.EncryptString("")));
        }

        [Fact]
        public void CustomProxyWithCredentials()
        {
            Proxy proxy = new Proxy { UseProxy = true, ProxyMode = EProxyMode.Custom, ProxyAdress = "http://127.0.0.1:3128",
                ProxyAuthMode = EProxyAuthMode.Custom, ProxyUserName = "user", ProxyUserPassword = "pw", ProxyDomain = "dom" };
            IWebProxy web = proxy.GetWebProxy("http://example.invalid/update.asmx");
            Assert.Equal(new Uri("http://127.0.0.1:3128/"), web.GetProxy(new Uri("http://example.invalid/update.asmx")));
            NetworkCredential credential = web.Credentials.GetCredential(new Uri("http://127.0.0.1:3128"), "Basic");
            Assert.Equal("user", credential.UserName);
            Assert.Equal("pw", credential.Password);
            Assert.Equal("dom", credential.Domain);
        }

        [Fact]
        public void ProxyWithoutCredentialsAndDirectAccess()
        {
            Proxy proxy = new Proxy { UseProxy = true, ProxyMode = EProxyMode.Custom, ProxyAdress = "http://127.0.0.1:3128",
                ProxyAuthMode = EProxyAuthMode.None };
            Assert.Null(proxy.GetWebProxy("http://example.invalid/").Credentials);
            Assert.Null(proxy.GetWebProxy(""));

            IWebProxy direct = new Proxy().GetWebProxy("http://example.invalid/x");
            Assert.True(direct.IsBypassed(new Uri("http://example.invalid/x")));
        }
    }
}
