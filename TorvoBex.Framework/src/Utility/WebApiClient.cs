/*
 * Sends GET and POST requests to paths under the configured ServerAddress and maps the JSON
 * replies to objects with Json.NET. Before sending, each request method sets UTF-8 encoding, a
 * text/json content type and a TokenId cookie from AppContext.TokenId on the shared client. This
 * way the token current at call time is the one sent. POST bodies are the JSON serialization of
 * the given object.
 */
using System;
using System.Text;
using System.Configuration;
using System.Net;
using Newtonsoft.Json;

namespace TorvoBex.Framework.Utility
{
    /// <summary>
    /// WebAPI方式请求调WebAPI服务端
    /// </summary>
    public class WebApiClient
    {
        private HttpClient client;
        private string hostUrl = "";
        public WebApiClient()
        {
            client = new HttpClient();
            hostUrl = ConfigurationManager.AppSettings["ServerAddress"];
        }


        /// <summary>
        /// ind情况下转成匿名对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="anonymousTypeObject"></param>
        /// <returns></returns>
        public T GetAsAnonymousType<T>(string url, T anonymousTypeObject)
        {
            Uri remoteUri = new Uri(hostUrl + url);
            client.Encoding = Encoding.UTF8;
            client.Headers[HttpRequestHeader.ContentType] = "text/json";
            client.Headers[HttpRequestHeader.Cookie] = "TokenId=" + Framework.AppContext.TokenId;
            string sResult=client.DownloadString(remoteUri);
            // The passed object serves only as a type template for the anonymous type; its values
            // are not used.
            return JsonConvert.DeserializeAnonymousType(sResult, anonymousTypeObject);
        }

        public T Get<T>(string url)
        {
            Uri remoteUri = new Uri(hostUrl + url);
            client.Encoding = Encoding.UTF8;
            client.Headers[HttpRequestHeader.ContentType] = "text/json";
            client.Headers[HttpRequestHeader.Cookie] = "TokenId=" + Framework.AppContext.TokenId;
            string sResult = client.DownloadString(remoteUri);
            return JsonConvert.DeserializeObject<T>(sResult);
        }

        public void Post(string url, object data)
        {
            Uri remoteUri = new Uri(hostUrl + url);
            client.Encoding = Encoding.UTF8;
            client.Headers[HttpRequestHeader.ContentType] = "text/json";
            client.Headers[HttpRequestHeader.Cookie] = "TokenId=" + Framework.AppContext.TokenId;
            // Any reply body is discarded.
            client.UploadString(remoteUri, JsonConvert.SerializeObject(data));
        }

        public T Post<T> (string url, object data)
        {
            Uri remoteUri = new Uri(hostUrl + url);
            client.Encoding = Encoding.UTF8;
            client.Headers[HttpRequestHeader.ContentType] = "text/json";
            client.Headers[HttpRequestHeader.Cookie] = "TokenId=" + Framework.AppContext.TokenId;
            string sResult = client.UploadString(remoteUri, JsonConvert.SerializeObject(data));
            return JsonConvert.DeserializeObject<T>(sResult);
        }

        /// <summary>
        /// ind情况下转成匿名对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="anonymousTypeObject"></param>
        /// <returns></returns>
        public T PostAsAnonymousType<T>(string url,object data, T anonymousTypeObject)
        {
            Uri remoteUri = new Uri(hostUrl + url);
            client.Encoding = Encoding.UTF8;
            client.Headers[HttpRequestHeader.ContentType] = "text/json";
            client.Headers[HttpRequestHeader.Cookie] = "TokenId=" + Framework.AppContext.TokenId;
            string sResult = client.UploadString(remoteUri, JsonConvert.SerializeObject(data));
            // Works like GetAsAnonymousType, except that the serialized data is posted first.
            return JsonConvert.DeserializeAnonymousType(sResult, anonymousTypeObject);
        }
    }
}
