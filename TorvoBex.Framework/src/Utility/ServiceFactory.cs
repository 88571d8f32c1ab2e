/*
 * Creates WCF client channels for service contracts and runs calls on them, turning communication
 * failures into ApplicationException messages and retrying connections reset by the server. Invoke
 * gets or builds one JsonChannelFactory per contract type under a lock. A factory is built once,
 * from the configured address and after a DNS check. TryFunc then runs the caller's delegate on a
 * channel from that factory. Init clears the factory cache, so later calls read the configuration
 * again. The retry counter is per thread and is reset after any successful call.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Collections.Generic;
using System.Data;

namespace TorvoBex.Framework.Utility
{
    /// <summary>
    /// WCF调用客户端工厂类
    /// </summary>
    public static class ServiceFactory
    {
        /// <summary>
        /// 初始化wcf服务工厂
        /// </summary>
        public static void Init()
        {
            // After this, the next call for each contract rebuilds its factory and rereads the
            // address settings.
            factoryDic.Clear();
            _channelDic.Clear();
            // Raises the .NET limit on concurrent HTTP connections per host to 200 for the whole
            // process.
            ServicePointManager.DefaultConnectionLimit = 200;
        }

        /// <summary>
        /// 根据接口类型，调用当前地址
        /// </summary>
        /// <param name="TChannel"></param>
        /// <returns></returns>
        private static string GetUri(Type TChannel)
        {
            string endPoint = "";
            // Only the short type Name is compared, so any contract named IAuthorizationService,
            // in whatever namespace, uses AuthorizationServerAddress. Every other contract uses
            // ServerAddress.
            if (TChannel.Name == typeof(TorvoBex.Authorization.IAuthorizationService).Name)
            {
                endPoint = System.Configuration.ConfigurationManager.AppSettings["AuthorizationServerAddress"].Replace("net.tcp", "http");
            }
            else
            {
                endPoint = System.Configuration.ConfigurationManager.AppSettings["ServerAddress"].Replace("net.tcp", "http");
            }

            System.Uri uri = new Uri(endPoint);
            // Up to 20 lookups are made while DNS keeps answering with the temporary-failure code,
            // with no pause between them. If all 20 get that code, the loop ends and the address
            // is returned anyway.
            int checkCount = 20;
            while (checkCount > 0)
            {
                try
                {
                    Dns.GetHostAddresses(uri.Host);
                }
                catch (SocketException ex)
                {
                    // 11002 is the Winsock "try again" code and 11001 is "host not found". Any
                    // other socket error stops the loop at once.
                    if (ex.ErrorCode == 11002)
                    {
                        checkCount--;
                    }
                    else if (ex.ErrorCode == 11001)
                    {
                        throw new ApplicationException("无法连接服务器，请确认服务器或DNS服务器配置正确！");
                    }
                    else
                    {
                        throw new ApplicationException("无法连接服务器，请稍候重试！(ErrorCode=" + ex.ErrorCode + ")", ex);
                    }
                    continue;
                }
                catch (Exception ex)
                {
                    throw new ApplicationException("连接服务器错误，请联系供应商！", ex);
                }
                // A successful lookup leaves the loop. The resolved addresses are not used; only
                // the lookup itself matters.
                break;
            }


            return endPoint;
        }

        /// <summary>
        /// 创建一个通道
        /// </summary>
        /// <typeparam name="TChannel"></typeparam>
        /// <param name="timeout"></param>
        /// <returns></returns>
        private static TChannel CreateChannel<TChannel>(int timeout)
        {
            string factoryKey = typeof(TChannel).FullName;

            JsonChannelFactory<TChannel> factory = null;
            // The lock makes the check-and-add atomic, so concurrent first calls for one contract
            // build a single factory. GetUri's DNS check runs inside the lock, and only when a
            // factory is first created.
            lock (_lockobj)
            {
                if (factoryDic.ContainsKey(factoryKey))
                {
                    factory = (JsonChannelFactory<TChannel>)factoryDic[factoryKey];
                }
                else
                {
                    string uri = GetUri(typeof(TChannel));
                    EndpointAddress endpoint = new EndpointAddress(uri);
                    factory = new JsonChannelFactory<TChannel>(endpoint);
                    factoryDic.Add(factoryKey, factory);
                }
            }
            // Each call gets a new channel from the cached factory, outside the lock.
            return factory.CreateChannel(timeout);
        }

        /// <summary>
        /// 请求重试次数，因为是ThreadStatic，所以做到线程安全
        /// </summary>
        [ThreadStatic]
        private static int retryCount = 0;

        /// <summary>
        /// 执行方法，有返回值，自动释放和失败重试
        /// </summary>
        /// <typeparam name="TChannel"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="func"></param>
        /// <param name="channel"></param>
        /// <returns></returns>
        private static TResult TryFunc<TChannel, TResult>(Func<TChannel, TResult> func, TChannel channel)
        {
            try
            {
                var value = func.Invoke(channel);
                // Any success resets this thread's retry counter.
                retryCount = 0;
                return value;
            }
            catch (CommunicationObjectAbortedException coae)
            {
                // Aborted channels are not retried.
                throw new ApplicationException("操作已被强制终止!", coae);
            }
            catch (CommunicationException ce)
            {
                bool bServerConnectException = false;

                Exception innerException = ce;
                // Walks the inner-exception chain and stops at the first SocketException or
                // WebException. The outer exception itself is not tested.
                while (innerException.InnerException != null)
                {
                    innerException = innerException.InnerException;
                    if (innerException is System.Net.Sockets.SocketException || innerException is WebException)
                    {
                        bServerConnectException = true;
                        break;
                    }
                }

                if (bServerConnectException)
                {
                    if (innerException is System.Net.Sockets.SocketException)
                    {
                        System.Net.Sockets.SocketException socketException = innerException as System.Net.Sockets.SocketException;
                        // 10054 is the Winsock "connection reset by peer" code, and only it is
                        // retried. Across five retries the counter goes from 0 to 5, each retry
                        // running through Invoke on a new channel. A sixth reset finds 5, sets the
                        // counter back to 0 and throws, so one call runs at most six times.
                        if (socketException.ErrorCode == 10054)
                        {
                            if (retryCount >= 5)
                            {
                                retryCount = 0;
                                throw new ApplicationException("网络中断，连接服务器错误!", null);
                            }
                            else
                            {
                                retryCount++;
                                // The retry uses Invoke's default timeout of 0, not the caller's
                                // original timeout.
                                return ServiceFactory.Invoke<TChannel, TResult>(func);
                            }
                        }
                        else
                        {
                            throw new ApplicationException("连接服务器超时或服务器错误!", null);
                        }
                    }
                    else
                    {
                        throw new ApplicationException("连接服务器超时或服务器错误!", null);
                    }
                }
                else if (ce is FaultException<ExceptionDetail>)
                {
                    ExceptionDetail edetail = (ce as FaultException<ExceptionDetail>).Detail;
                    // Descends to the innermost server-side exception so its message is the one
                    // shown.
                    while (edetail.InnerException != null)
                    {
                        edetail = edetail.InnerException;
                    }
                    // A server-side concurrency conflict is matched by exception type name and
                    // replaced with a refresh message.
                    if (edetail.Type == "System.Data.OptimisticConcurrencyException")
                    {
                        ce = new CommunicationException("数据保存失败：该数据已被修改，请刷新后再试！");
                    }
                    else
                    {
                        ce = new CommunicationException(edetail.Message);

                    }
                }
                // Every communication error reaching this line, server faults included, leaves as
                // an ApplicationException whose message is also wrapped in a FaultException.
                throw new ApplicationException(ce.Message, new FaultException(ce.Message));

            }
            catch (TimeoutException te)
            {
                throw new ApplicationException("连接服务器超时!", te);
            }
            catch (Exception)
            {
                // Other exceptions propagate unchanged.
                throw;
            }
        }

        /// <summary>
        /// 调用方法，无返回值，自动释放和失败重试
        /// </summary>
        /// <typeparam name="TChannel"></typeparam>
        /// <param name="action"></param>
        public static void Invoke<TChannel>(Action<TChannel> action)
        {
            // Forwards to the overload that takes a timeout, passing 0.
            Invoke(action, 0);
        }
        public static TResult Invoke<TChannel, TResult>(Func<TChannel, TResult> func)
        {
            return Invoke<TChannel, TResult>(func, 0);
        }
        public static void Invoke<TChannel>(Action<TChannel> action, int timeout = 0)
        {
            var channel = CreateChannel<TChannel>(timeout);
            // The action is wrapped as a Func that returns null, so both overloads share TryFunc's
            // error handling and retry.
            TryFunc<TChannel, object>(client =>
            {
                action(client);
                return null;
            }, channel);
        }

        public static TResult Invoke<TChannel, TResult>(Func<TChannel, TResult> func, int timeout = 0)
        {
            var channel = CreateChannel<TChannel>(timeout);
            return TryFunc(func, channel);
        }
        /// <summary>
        /// 通道工厂缓存Dictionary
        /// </summary>
        private static Dictionary<string, object> factoryDic = new Dictionary<string, object>();

        /// <summary>
        /// 通道缓存
        /// </summary>
        private static Dictionary<string, IClientChannel> _channelDic = new Dictionary<string, IClientChannel>();

        /// <summary>
        /// 私有锁
        /// </summary>
        private static object _lockobj = new object();
    }
}
