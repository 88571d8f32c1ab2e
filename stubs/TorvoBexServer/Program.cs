// Stand-in for the TorvoBex application server: answers the framework's JsonChannelProxy protocol on 127.0.0.1 from data.json.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.ServiceModel;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TorvoBex.Utility;

namespace TorvoBexServer
{
    public static class Program
    {
        /// <summary>
        /// 服务名(接口名去掉I) -> 契约与实现
        /// </summary>
        private static readonly Dictionary<string, KeyValuePair<Type, object>> services = new Dictionary<string, KeyValuePair<Type, object>>();

        private static readonly JsonSerializerSettings jsonSettings = new JsonSerializerSettings { Converters = { new BitMapConverter() } };

        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: TorvoBexServer.exe <port> [dataFile]");
                return 1;
            }
            int port = int.Parse(args[0]);
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            Store.Load(dataFile);
            foreach (var type in typeof(Program).Assembly.GetTypes().Where(t => t.IsClass && !t.IsNested && t.Namespace == "TorvoBexServer.Services"))
            {
                var contract = type.GetInterfaces().Single(i => i.Assembly == typeof(TorvoBex.Model.User).Assembly);
                services[contract.Name.Substring(1)] = new KeyValuePair<Type, object>(contract, Activator.CreateInstance(type));
            }
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("TorvoBex server stand-in listening on http://127.0.0.1:{0}/ (data: {1})", port, Path.GetFullPath(dataFile));
            while (true)
            {
                var context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private static void Handle(HttpListenerContext context)
        {
            var watch = Stopwatch.StartNew();
            var request = context.Request;
            var response = context.Response;
            string path = request.Url.AbsolutePath;
            string user = "-";
            string note = "";
            byte[] body;
            bool isCall = false;
            try
            {
                lock (Store.SyncRoot)
                {
                    var token = request.Cookies["TokenId"];
                    Session session;
                    CallContext.Current = token != null && CallContext.Sessions.TryGetValue(token.Value, out session) ? session : null;
                    try
                    {
                        int rest = path.IndexOf("/REST/", StringComparison.Ordinal);
                        if (request.HttpMethod == "POST" && rest >= 0)
                        {
                            isCall = true;
                            body = Invoke(path.Substring(0, rest).Split('/').Last(), path.Substring(rest + 6), request);
                        }
                        else if (path.StartsWith("/File/", StringComparison.OrdinalIgnoreCase))
                        {
                            body = FileRoute(path.Substring(6), request);
                        }
                        else
                        {
                            string file = request.HttpMethod == "GET" ? FileStore.PublicFile(Uri.UnescapeDataString(path.TrimStart('/'))) : null;
                            if (file == null)
                            {
                                response.StatusCode = 404;
                                body = new byte[0];
                            }
                            else
                            {
                                response.ContentType = file.EndsWith(".png", StringComparison.OrdinalIgnoreCase) ? "image/png" : "application/octet-stream";
                                body = File.ReadAllBytes(file);
                            }
                        }
                    }
                    finally
                    {
                        if (CallContext.Current != null)
                        {
                            user = CallContext.Current.UserCode;
                        }
                        CallContext.Current = null;
                    }
                }
                if (response.ContentType == null)
                {
                    response.ContentType = "application/json; charset=utf-8";
                }
                if (isCall && body.Length > 256)
                {
                    body = Compress.Zip(body);
                    response.Headers.Add("Content-Compress", "gzip");
                }
            }
            catch (Exception ex)
            {
                string message = ex is ServiceException ? ex.Message : "服务器内部错误：" + ex.Message;
                note = " " + message;
                response.StatusCode = 500;
                response.ContentType = "application/json; charset=utf-8";
                body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new CommunicationException(message)));
            }
            try
            {
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
                response.Close();
            }
            catch (Exception ex)
            {
                note += " (reply failed: " + ex.Message + ")";
            }
            Console.WriteLine("{0:HH:mm:ss} {1} {2} user={3} -> {4} {5}ms{6}", DateTime.Now, request.HttpMethod, path, user, response.StatusCode, watch.ElapsedMilliseconds, note);
        }

        /// <summary>
        /// 调用契约方法: 请求体是以参数名为键的Json对象(Content-Compress: gzip 时先解压), 返回值以Json回复
        /// </summary>
        private static byte[] Invoke(string serviceName, string methodName, HttpListenerRequest request)
        {
            if (request.Headers["Content-Crypt"] == "1")
            {
                throw new ServiceException("请求内容已加密(Content-Crypt)，其密钥由厂商的RSA公钥加密，本服务端替身无法解密，请求未处理！");
            }
            var scope = request.Cookies["ScopeID"];
            if (scope != null && scope.Value != "" && !Store.HasSnapshot(scope.Value))
            {
                throw new ServiceException("事务不存在或已结束！");
            }
            KeyValuePair<Type, object> service;
            if (!services.TryGetValue(serviceName, out service))
            {
                throw new ServiceException("服务不存在：" + serviceName);
            }
            var method = service.Key.GetMethod(methodName);
            if (method == null)
            {
                throw new ServiceException("服务方法不存在：" + serviceName + "." + methodName);
            }
            var input = request.Headers["Content-Compress"] == "gzip" ? Compress.UnZip(request.InputStream) : request.InputStream;
            string text = new StreamReader(input, Encoding.UTF8).ReadToEnd();
            var json = string.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Parse(text);
            var serializer = JsonSerializer.Create(jsonSettings);
            var args = method.GetParameters().Select(p =>
            {
                var token = json[p.Name];
                if (token == null || token.Type == JTokenType.Null)
                {
                    return p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null;
                }
                return token.ToObject(p.ParameterType, serializer);
            }).ToArray();
            object result = null;
            try
            {
                result = method.Invoke(service.Value, args);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
            return method.ReturnType == typeof(void) ? new byte[0] : Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result, jsonSettings));
        }

        /// <summary>
        /// 附件文件: POST File/Upload {fileName, directory, path, content(Base64)} 返回存储路径;
        /// GET File/Get|Image|Thumbnail?path= 返回文件内容的Base64(Json字符串), 无此文件时为null
        /// </summary>
        private static byte[] FileRoute(string action, HttpListenerRequest request)
        {
            CallContext.RequireSession();
            object result;
            if (request.HttpMethod == "POST" && action == "Upload")
            {
                var json = JObject.Parse(new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd());
                var content = (string)json["content"];
                if (content == null)
                {
                    throw new ServiceException("上传内容为空！");
                }
                result = FileStore.Save((string)json["fileName"], Convert.FromBase64String(content));
            }
            else if (request.HttpMethod == "GET" && action == "Get")
            {
                result = FileStore.Read(request.QueryString["path"]);
            }
            else if (request.HttpMethod == "GET" && action == "Image")
            {
                result = FileStore.Image(request.QueryString["path"]);
            }
            else if (request.HttpMethod == "GET" && action == "Thumbnail")
            {
                result = FileStore.Thumbnail(request.QueryString["path"]);
            }
            else
            {
                throw new ServiceException("不支持的文件操作：" + action);
            }
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result));
        }
    }
}
