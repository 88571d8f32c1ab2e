/*
 * Exercises the client's remote-call path through ServiceFactory against the in-process server.
 * Large request bodies are zipped, and a body still over the limit after zipping is sealed and
 * refused. A client transaction rolls back unless it is completed, and server errors surface as
 * ApplicationException carrying the server's message. Stream replies reach the caller unread, and
 * first calls racing from several threads all succeed. Each test uses its own element name, so
 * saved layouts do not collide.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using TorvoBex.Framework.Utility;
using TorvoBex.Model;
using TorvoBex.Service.Sys;
using Xunit;
using AppContext = TorvoBex.Framework.AppContext;

namespace TorvoBex.Tests
{
    [Collection("server")]
    public class RemoteCallTests
    {
        public RemoteCallTests()
        {
            Server.LoginAs();
        }

        [Fact]
        public void BiggerBody_IsZippedOnTheWire()
        {
            // 2000 bytes unzipped would be sealed (over 256 bytes), which the stand-in refuses: it arrives because it is zipped
            var layout = string.Concat(Enumerable.Repeat("<Column Name=\"colName\" Width=\"100\"/>", 50));
            ServiceFactory.Invoke<IUserGridLayoutService>(f => f.SaveUserGridLayout("RemoteCallTests_big", layout));
            var saved = ServiceFactory.Invoke<IUserGridLayoutService, UserGridLayout>(f => f.GetEntityByKey(AppContext.UserId, AppContext.OrgCode, "RemoteCallTests_big"));
            Assert.Equal(layout, saved.Layout);
        }

        [Fact]
        public void BodyStillBigAfterZipping_IsSealedAndRefused()
        {
            // A fixed seed gives the same 600 printable characters every run; random text barely
            // compresses, so the body stays over the limit after zipping.
            var random = new Random(7);
            var layout = new string(Enumerable.Range(0, 600).Select(i => (char)random.Next(33, 126)).ToArray());
            var error = Assert.Throws<ApplicationException>(() => ServiceFactory.Invoke<IUserGridLayoutService>(f => f.SaveUserGridLayout("RemoteCallTests_sealed", layout)));
            Assert.Contains("无法解密", error.Message);
            // GetVersionNo returns -1 for a layout that was never saved, which proves the refused
            // save stored nothing.
            Assert.Equal(-1, ServiceFactory.Invoke<IUserGridLayoutService, int>(f => f.GetVersionNo("RemoteCallTests_sealed")));
        }

        [Fact]
        public void Transaction_RolledBackLeavesTheDataAsItWas()
        {
            // Disposing the scope without Complete undoes the save, even though the save was
            // visible inside the scope.
            using (new WCFClientTransaction())
            {
                ServiceFactory.Invoke<IUserGridLayoutService>(f => f.SaveUserGridLayout("RemoteCallTests_tx", "<a/>"));
                Assert.Equal(1, ServiceFactory.Invoke<IUserGridLayoutService, int>(f => f.GetVersionNo("RemoteCallTests_tx")));
            }
            Assert.Equal(-1, ServiceFactory.Invoke<IUserGridLayoutService, int>(f => f.GetVersionNo("RemoteCallTests_tx")));

            using (var tx = new WCFClientTransaction())
            {
                ServiceFactory.Invoke<IUserGridLayoutService>(f => f.SaveUserGridLayout("RemoteCallTests_tx", "<a/>"));
                // Complete before disposal keeps the save, so the version reads 1 afterwards.
                tx.Complete();
            }
            Assert.Equal(1, ServiceFactory.Invoke<IUserGridLayoutService, int>(f => f.GetVersionNo("RemoteCallTests_tx")));
        }

        [Fact]
        public void ServerError_ReachesTheCallerAsItsMessage()
        {
            // Clearing the token makes the server reject the call as not logged in; the next
            // test's constructor logs in again.
            AppContext.TokenId = null;
            var error = Assert.Throws<ApplicationException>(() => ServiceFactory.Invoke<IUserService, User>(f => f.GetCurrUser()));
            Assert.Equal("未登录或登录已过期，请重新登录！", error.Message);
        }

        [Fact]
        public void StreamReply_IsStillReadableByTheCaller()
        {
            // Uses the stream contract below, so the reply body comes back raw and the server's
            // answer of -1 reads as the text "-1".
            using (var reply = ServiceFactory.Invoke<StreamContract.IUserGridLayoutService, Stream>(f => f.GetVersionNo("RemoteCallTests_stream")))
            {
                Assert.Equal("-1", new StreamReader(reply).ReadToEnd());
            }
        }

        [Fact]
        public void FirstCallsOfOneServiceFromManyThreads_AllAnswer()
        {
            var errors = new ConcurrentQueue<Exception>();
            for (int round = 0; round < 20; round++)
            {
                // Init runs before each round, and the barrier releases all eight threads
                // together, so the calls race as the first calls made after it.
                ServiceFactory.Init();
                var start = new Barrier(8);
                var threads = Enumerable.Range(0, 8).Select(i => new Thread(() =>
                {
                    start.SignalAndWait();
                    try
                    {
                        Assert.Equal(-1, ServiceFactory.Invoke<IUserGridLayoutService, int>(f => f.GetVersionNo("RemoteCallTests_threads")));
                    }
                    catch (Exception ex)
                    {
                        // A failed assertion on a worker thread would not fail the test, so
                        // exceptions are queued and checked once every thread has joined.
                        errors.Enqueue(ex);
                    }
                })).ToList();
                threads.ForEach(t => t.Start());
                threads.ForEach(t => t.Join());
            }
            Assert.Empty(errors);
        }
    }
}

namespace TorvoBex.Tests.StreamContract
{
    /// <summary>
    /// The stand-in's UserGridLayoutService, read as a stream: its Json reply comes back unread.
    /// </summary>
    public interface IUserGridLayoutService
    {
        Stream GetVersionNo(string elementName);
    }
}
