/*
 * WebClient subclass that removes the request time limit and the read/write time limit, so long
 * transfers are not cut off.
 */
using System;
using System.Net;

namespace TorvoBex.Framework.Utility
{
    /// <summary>
    /// WebApiClient使用的HTTP请求客户端，请求不限时以便传送大文件
    /// </summary>
    public class HttpClient : WebClient
    {
        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            request.Timeout = System.Threading.Timeout.Infinite;
            HttpWebRequest httpRequest = request as HttpWebRequest;
            // ReadWriteTimeout exists only on HttpWebRequest, so other request types receive only
            // the Timeout change.
            if (httpRequest != null)
                httpRequest.ReadWriteTimeout = System.Threading.Timeout.Infinite;
            return request;
        }
    }
}
