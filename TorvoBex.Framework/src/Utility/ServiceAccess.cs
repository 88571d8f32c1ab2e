/*
 * Turns calls on a service interface into JSON-over-HTTP POST requests. JsonChannelFactory hands
 * out one transparent proxy per factory. JsonChannelProxy intercepts each call, serializes the
 * arguments by parameter name and posts them to a URL built from the interface and method names.
 * Bodies over 256 bytes are gzip-compressed, then DES-encrypted if still that large, using a
 * random per-call key that travels RSA-encrypted in a header; replies are undone in reverse order
 * and converted to the method's return type. Calls are refused unless ProtectChecker passes.
 * Progress captions go to the DevExpress splash screen when one exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using TorvoBex.Model;
using TorvoBex.Model.DTO;
using TorvoBex.Utility;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Security.Cryptography;

namespace TorvoBex.Framework.Utility
{
    /// <summary>
    /// Caches a single transparent proxy per factory. Each CreateChannel call only updates that
    /// proxy's timeout and, in the second overload, its address, so channels returned earlier see
    /// these changes too.
    /// </summary>
    public class JsonChannelFactory<TChannel>
    {


        JsonChannelProxy<TChannel> proxy;
        TChannel channel;
        public JsonChannelFactory(EndpointAddress endpointAddress)
        {
            this.proxy = new JsonChannelProxy<TChannel>(endpointAddress);
        }

        public TChannel CreateChannel(int timeout = 0)
        {
            // TimeOut is stored per thread. The value therefore applies to calls made on the
            // thread that called CreateChannel, and to every proxy of this TChannel on that
            // thread.
            proxy.TimeOut = timeout;
            if (this.channel == null)
            {
                this.channel = (TChannel)this.proxy.GetTransparentProxy();
            }

            return this.channel;
        }

        public TChannel CreateChannel(EndpointAddress endpointAddress, int timeout = 0)
        {
            proxy.EndpointAddress = endpointAddress;
            proxy.TimeOut = timeout;

            if (this.channel == null)
            {
                this.channel = (TChannel)this.proxy.GetTransparentProxy();
            }

            return this.channel;
        }

    }
    /// <summary>
    /// RealProxy whose Invoke turns each interface call into one HTTP round trip. The only
    /// per-instance state is the endpoint address.
    /// </summary>
    public class JsonChannelProxy<TChannel> : RealProxy
    {
        static readonly Type[] WriteTypes = new Type[] { 
            typeof(string), typeof(DateTime), typeof(Enum), typeof(decimal), typeof(Guid) };

        public JsonChannelProxy() : base(typeof(TChannel))
        {

        }

        /// <summary>
        /// 超时(秒)，每个线程各自一份：同一通道被多个线程同时调用时互不覆盖
        /// </summary>
        [ThreadStatic]
        static int timeOut;

        /// <summary>
        /// In seconds; 0 selects the 100-second default used in MethodInvoke.
        /// </summary>
        public int TimeOut { get { return timeOut; } set { timeOut = value; } }

        /// <summary>
        /// 指定要访问的服务地址
        /// </summary>
        /// <param name="endpointAddress"></param>
        public JsonChannelProxy(EndpointAddress endpointAddress)
            : base(typeof(TChannel))
        {

            this.EndpointAddress = endpointAddress;
        }

        /// <summary>
        /// 要访问的数据服务地址
        /// </summary>
        public EndpointAddress EndpointAddress { get; set; }

        /// <summary>
        /// ajax请求入口方法
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public override IMessage Invoke(IMessage msg)
        {
            // When the check fails, no request is sent and the message carries a null return value
            // and no out arguments.
            if (!ProtectChecker.IsSucess.Value) {
                return new ReturnMessage(null, null, 0, null, null);
            }
            IMethodReturnMessage message = null;
            IMethodCallMessage methodMsg = (IMethodCallMessage)msg;

            // The input arguments are handed back unchanged as the out arguments. The server reply
            // only supplies the return value, so ref and out parameters keep their original
            // values.
            object[] outArgs = Array.CreateInstance(typeof(object), methodMsg.Args.Length) as object[];
            methodMsg.Args.CopyTo(outArgs, 0);
            object ret = MethodInvoke(methodMsg);

            message = new ReturnMessage(ret, outArgs, outArgs.Length, methodMsg.LogicalCallContext, methodMsg);
            return message;
        }

        /// <summary>
        /// 使用指定的别名调用服务层的方法
        /// </summary>
        /// <param name="methodMsg"></param>
        /// <returns></returns>
        private object MethodInvoke(IMethodCallMessage methodMsg)
        {
            try
            {
                // A fresh 8-character key is made for each call, from digits, letters and
                // punctuation. It keys both the DES encryption of this request and the decryption
                // of its reply.
                var str = GetRandomString(8, true, true, true, true, "");
                var des = new DESEncrypt() { EncryptKey = str };
                var svrAddress = EndpointAddress.Uri.ToString();
                var isShowMessageBox = true;
                // The URL is the endpoint, then the interface name minus its first character, then
                // /REST/ and the method name. For example, IUserService with GetEntityByKey gives
                // "<endpoint>UserService/REST/GetEntityByKey", so the endpoint string must end
                // with a slash.
                var httpWeb = (HttpWebRequest)WebRequest.Create(svrAddress + typeof(TChannel).Name.Remove(0, 1) + "/REST/" + methodMsg.MethodName);
                // Registers the request against the current thread's id with the splash screen.
                // The finally block clears this registration.
                if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                    DevExpress.XtraSplashScreen.SplashScreenManager.Default.SendCommand(WaitFormCommand.RegisterActiveWebRequest, new WaitFormRegisterArg() { ThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId, Data = httpWeb });

                WebResponse webRes = null;
                // Timeouts are in milliseconds and cover both the response wait and stream reads.
                // For example, TimeOut 30 gives 30000 ms, and 0 falls back to 100000 ms.
                if (this.TimeOut == 0)
                {
                    httpWeb.Timeout = 100000;//http请求超时:100秒
                    httpWeb.ReadWriteTimeout = 100000; //http通讯超时:100秒
                }
                else
                {
                    httpWeb.Timeout = this.TimeOut * 1000;
                    httpWeb.ReadWriteTimeout = this.TimeOut * 1000; //http通讯超时时间
                }
                var content = this.GetHttpBodyContent(methodMsg);
                var data = Encoding.UTF8.GetBytes(content);
                // Compression comes first: a UTF-8 body over 256 bytes is zipped and flagged in
                // the Content-Compress header.
                if (data.Length > 256)
                {
                    data = Compress.Zip(data);
                    httpWeb.Headers.Add("Content-Compress", "gzip");
                }
                // The encryption test uses the size after compression. For example, 1000 bytes
                // zipped to 200 are sent unencrypted, while 1000 zipped to 400 are also encrypted.
                // A body of 256 bytes or less is neither compressed nor encrypted.
                if (data.Length > 256)
                {
                    data = des.Encrypt(data);
                    httpWeb.Headers.Add("Content-Crypt", "1");
                }
                httpWeb.Method = "POST";
                httpWeb.ContentType = "application/json; charset=utf-8";
                httpWeb.Headers.Add("Accept-Encoding", "gzip");
                // The wrapped key is sent on every request, even when the body itself is not
                // encrypted.
                httpWeb.Headers.Add("Content-CryptKey", GenerateKey(str));
                // ContentLength must be the final byte count after compression and encryption, and
                // it must be set before GetRequestStream.
                httpWeb.ContentLength = data.Length;
                // This undoes transport-level gzip requested by Accept-Encoding. The separate
                // Content-Compress layer is undone by hand further down.
                httpWeb.AutomaticDecompression = DecompressionMethods.GZip;
                // Each request gets a new cookie container that carries the session token and the
                // client transaction scope id, scoped to the endpoint host.
                httpWeb.CookieContainer = new CookieContainer();
                if (!string.IsNullOrEmpty(AppContext.TokenId))
                {
                    httpWeb.CookieContainer.Add(new Cookie("TokenId", AppContext.TokenId) { Domain = EndpointAddress.Uri.Host });
                }
                if (!string.IsNullOrEmpty(WCFClientTransaction.ScopeID))
                {
                    httpWeb.CookieContainer.Add(new Cookie("ScopeID", WCFClientTransaction.ScopeID) { Domain = EndpointAddress.Uri.Host });
                }

                if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                    if (isShowMessageBox)
                        DevExpress.XtraSplashScreen.SplashScreenManager.Default.SendCommand(WaitFormCommand.SetCaption, "正在发送请求...");

                using (Stream newStream = httpWeb.GetRequestStream())
                {
                    newStream.Write(data, 0, data.Length);

                    if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                        if (isShowMessageBox)
                            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SendCommand(WaitFormCommand.SetCaption, "正在等待服务器响应...");
                }

                using (webRes = httpWeb.GetResponse())
                {

                    if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                        if (isShowMessageBox)
                            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SendCommand(WaitFormCommand.SetCaption, "正在接收数据...");

                    using (var stream = webRes.GetResponseStream())
                    {
                        if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                            if (isShowMessageBox)
                                DevExpress.XtraSplashScreen.SplashScreenManager.Default.SendCommand(WaitFormCommand.SetCaption, "正在接收数据...");

                        var mi = (MethodInfo)methodMsg.MethodBase;
                        // For void methods the body is not read at all.
                        if (mi.ReturnType == typeof(void)) return null;
                        if (mi.ReturnType == typeof(Stream))
                        {
                            // The body is buffered so the returned stream outlives the disposed
                            // response, and Position is reset so the caller reads from the start.
                            // The Content-Crypt and Content-Compress layers are not undone on this
                            // path, nor on the byte[] and image paths.
                            var ms = new MemoryStream();
                            stream.CopyTo(ms);
                            ms.Position = 0;
                            return ms;
                        }

                        if (mi.ReturnType == typeof(byte[]))
                        {
                            var ms = new MemoryStream();
                            int count = 0;
                            byte[] buf = new byte[4096];
                            do
                            {
                                // Read returns 0 at the end of the stream. The final zero-length
                                // Write adds nothing, and then the loop ends.
                                count = stream.Read(buf, 0, 4096);
                                ms.Write(buf, 0, count);
                            } while (count > 0);

                            var bytes = ms.ToArray();
                            ms.Close();
                            stream.Close();
                            return bytes;
                        }

                        if (mi.ReturnType == typeof(Image) || (mi.ReturnType == typeof(Bitmap)))
                        {
                            var ms = new MemoryStream();
                            stream.CopyTo(ms);
                            // The memory stream is not disposed here, because an image made by
                            // Image.FromStream needs its stream for as long as the image lives.
                            return Image.FromStream(ms);
                        }
                        JsonSerializer serializer = new JsonSerializer();
                        serializer.Converters.Add(new DataTableConverter());
                        serializer.Converters.Add(new BitMapConverter());
                        Stream se = null;
                        Stream de = null;
                        // The reply is undone in the reverse of the request order: first decrypted
                        // if Content-Crypt is 1, then unzipped if Content-Compress is gzip,
                        // working on the decrypted stream or the raw one.
                        if (webRes.Headers["Content-Crypt"] == "1")
                        {
                            se = des.Decrypt(stream);
                        }
                        if (webRes.Headers["Content-Compress"] == "gzip")
                        {
                            de = Compress.UnZip(se ?? stream);
                        }
                        // Reads the innermost layer that exists: the unzipped stream, else the
                        // decrypted one, else the raw body.
                        var reader = new StreamReader(de ?? se ?? stream);
                        // The JSON is deserialized straight into the interface method's declared
                        // return type, using the DataTable and Bitmap converters.
                        object r = serializer.Deserialize(reader, mi.ReturnType);
                        reader.Close();
                        if (se != null) { se.Close(); }
                        if (de != null) { de.Close(); }
                        stream.Close();

                        return r;
                    }
                }
            }
            catch (WebException ex)
            {
                // A cancelled request becomes an ApplicationException with a message for the user.
                if (ex.Status == WebExceptionStatus.RequestCanceled)
                {
                    throw new ApplicationException("用户取消操作！");
                }
                // When no HTTP response came back, as on a connect failure or timeout, the
                // WebException is rethrown.
                if (ex.Response == null)
                {
                    throw ex;
                }
                // An HTTP 500 body is read as a serialized CommunicationException and thrown to
                // the caller. If the body does not deserialize or cast, a WebException with a
                // generic server-error message is thrown instead.
                if (((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.InternalServerError)
                {
                    var errorSerializer = new JsonSerializer();
                    var errorReader = new StreamReader(ex.Response.GetResponseStream());
                    CommunicationException communicationException = null;
                    try
                    {
                        communicationException = (CommunicationException)errorSerializer.Deserialize(errorReader, typeof(CommunicationException));
                    }
                    catch
                    {
                        errorReader.Close();
                        throw new WebException("服务器错误，请稍候再试！");
                    }
                    errorReader.Close();
                    throw communicationException;
                }
                // Other status codes close the response before rethrowing.
                ex.Response.Close();
                throw ex;
            }
            finally
            {
                // Runs after success and failure alike, and clears this thread's registered
                // request by sending null.
                if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                    DevExpress.XtraSplashScreen.SplashScreenManager.Default.SendCommand(WaitFormCommand.RegisterActiveWebRequest, new WaitFormRegisterArg() { ThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId, Data = null });
            }
        }

        /// <summary>
        /// 根据调用参数生成httpbody的json格式内容
        /// </summary>
        /// <param name="methodMsg"></param>
        /// <returns></returns>
        private string GetHttpBodyContent(IMethodCallMessage methodMsg)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();

            // Each argument is keyed by its parameter name, and string values are trimmed. For
            // example, " abc " is sent as "abc".
            for (int i = 0; i < methodMsg.ArgCount; i++)
            {
                var value = methodMsg.GetArg(i);
                if (value is string)
                {
                    value = value.ToString().Trim();
                }
                var key = methodMsg.GetArgName(i);
                dic.Add(key, value);
            }
            // Replaces the process-wide JsonConvert default settings on every call.
            // SerializeObject here, and any other default JsonConvert use, then picks up the
            // Bitmap and DataTable converters.
            JsonConvert.DefaultSettings = () =>
            {
                return new JsonSerializerSettings
                {
                    Converters = { new BitMapConverter(), new DataTableConverter() }
                };
            };
            return JsonConvert.SerializeObject(dic);


        }


        /// <summary>
        /// Encrypts the per-call key with the embedded RSA public key to produce the
        /// Content-CryptKey header value.
        /// </summary>
        private string GenerateKey(string pwd)
        {
            return Security.RSAEncryptWithPublicKey(pwd, "<RSAKeyValue><Modulus>8ZveBwvqSFB4QHS3u39cPVkXTfDWQpptoigbZlwLKXHXuVVtcMaFXb/Ff0B6kUTui6PZe9gYEIbAdT1NYjY4KSrYoQJNyfY/oXax+DFiBi/p4/FLJ2cqd4JgZYDzZfoc5cX43JTeCgqtHEa2ACCAnJJWQesd5sX0rxz5WzXVNjs=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>");
        }
        private string GetRandomString(int length, bool useNum, bool useLow, bool useUpp, bool useSpe, string custom)
        {
            byte[] crptbuffer = new byte[4];

            string s = null;
            string str = custom;

            // With every flag set and custom empty, the alphabet has 94 characters: 10 digits, 26
            // lowercase, 26 uppercase and 32 punctuation marks.
            if (useNum == true) { str += "0123456789"; }
            if (useLow == true) { str += "abcdefghijklmnopqrstuvwxyz"; }
            if (useUpp == true) { str += "ABCDEFGHIJKLMNOPQRSTUVWXYZ"; }
            if (useSpe == true) { str += @"!" + '"' + "#$%&'()*+,-./:;<=>?@[\\]^_`{|}~"; }
            using (var rng = new RNGCryptoServiceProvider())
            {
                for (int i = 0; i < length; i++)
                {
                    rng.GetBytes(crptbuffer);
                    // Each character uses 4 random bytes read as a uint and reduced modulo the
                    // alphabet size. For example, 100 % 94 = 6 picks '6'. A length of 0 returns
                    // null, since s starts as null.
                    int index = (int)(BitConverter.ToUInt32(crptbuffer, 0) % (uint)str.Length);
                    s += str.Substring(index, 1);
                }
            }
            return s;

        }

        /// <summary>
        /// 判断此类型是否为.Net基本类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool IsSimpleType(Type type)
        {
            // Returns true for primitive types and for exactly the types listed in WriteTypes.
            return type.IsPrimitive || WriteTypes.Contains(type);
        }
    }
}
