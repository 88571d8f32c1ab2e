/*
 * Shared support for the server-backed tests. Server starts the server program once on a
 * background thread and logs in through the authentication service, copying the session into
 * AppContext. Ui runs each test body on a single STA thread that owns all forms, records
 * message-box text instead of showing boxes, and reads private fields and methods by reflection.
 * LoginAs calls Start first, so the server is up before any service call, and Ui.Run blocks the
 * test thread until its action ends.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TorvoBex.Framework.Utility;
using Xunit;

namespace TorvoBex.Tests
{
    /// <summary>
    /// Tests that talk to the server stand-in (started once, in this process, on the port of App.config) run one at a time.
    /// </summary>
    [CollectionDefinition("server")]
    public class ServerCollection
    {
    }

    public static class Server
    {
        /// <summary>
        /// Set only after the server has answered over HTTP; later calls then return at once.
        /// </summary>
        private static bool started;

        public static void Start()
        {
            if (started)
            {
                return;
            }
            // The port comes from the ServerAddress setting; the server is given that port and the
            // data file beside the test assembly.
            var address = new Uri(System.Configuration.ConfigurationManager.AppSettings["ServerAddress"]);
            var data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            new Thread(() => TorvoBexServer.Program.Main(new[] { address.Port.ToString(), data })) { IsBackground = true }.Start();
            // Polls by fetching an image up to 100 times, 100 ms apart (about ten seconds); if the
            // server never answers, started stays false and the next call starts it again.
            for (int i = 0; i < 100 && !started; i++)
            {
                try
                {
                    new WebClient().DownloadData(address + "LoginLogo.png");
                    started = true;
                }
                catch (WebException)
                {
                    Thread.Sleep(100);
                }
            }
            // Runs after the wait whether or not the server answered.
            ServiceFactory.Init();
        }

        /// <summary>
        /// Logs in through the authentication service as UCLogin does and keeps the session in AppContext.
        /// </summary>
        public static void LoginAs(string userCode = "demo", string pwd = "123456", string orgCode = "001")
        {
            Start();
            var response = ServiceFactory.Invoke<TorvoBex.Service.Sys.IAuthenticationService, TorvoBex.Model.Sys.LoginResponse>(f => f.Login(userCode, pwd, orgCode, "Client", TorvoBex.Utility.MachineHelper.GetMachineKey(), true, "", "1.0.0.0"));
            // AppContext is static, so this session replaces the previous one for every later call
            // in the process.
            TorvoBex.Framework.AppContext.TokenId = response.TokenId;
            TorvoBex.Framework.AppContext.UserId = response.UserId;
            TorvoBex.Framework.AppContext.UserCode = response.UserCode;
            TorvoBex.Framework.AppContext.UserName = response.UserName;
            TorvoBex.Framework.AppContext.OrgCode = response.OrgCode;
            TorvoBex.Framework.AppContext.OrgName = response.OrgName;
        }
    }

    /// <summary>
    /// Runs WinForms code on one UI thread and answers message boxes without showing them.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// A single background thread runs the queued actions one by one, in the order Run added
        /// them.
        /// </summary>
        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        /// <summary>
        /// Text of every message box shown during the current Run; cleared at the start of each
        /// Run.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>
        /// The result every message box returns; it is reset to OK at each Run, so an action can
        /// change it to decline a confirmation.
        /// </summary>
        public static DialogResult Answer = DialogResult.OK;

        static Ui()
        {
            var thread = new Thread(() =>
            {
                foreach (var action in queue.GetConsumingEnumerable())
                {
                    action();
                }
            }) { IsBackground = true };
            // WinForms controls and their dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // With this handler, XtraMessageBox calls record their text and return Answer without
            // opening a window, so code under test never waits on a box.
            XtraMessageBox.ShowHandler = (text, caption, buttons, icon) =>
            {
                Messages.Add(text);
                return Answer;
            };
        }

        public static void Run(Action action)
        {
            // An exception thrown on the UI thread is stored here and rethrown on the test thread;
            // its message holds the full text, including the UI thread's stack trace.
            Exception error = null;
            using (var done = new ManualResetEvent(false))
            {
                queue.Add(() =>
                {
                    try
                    {
                        Messages.Clear();
                        Answer = DialogResult.OK;
                        action();
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    done.Set();
                });
                // Blocks the test thread until the UI thread has finished the action.
                done.WaitOne();
            }
            if (error != null)
            {
                throw new Exception(error.ToString(), error);
            }
        }

        /// <summary>
        /// Reads the config file again, as a new start would (Mono's RefreshSection keeps the cached file).
        /// </summary>
        public static void ReloadConfig()
        {
            System.Configuration.ConfigurationManager.RefreshSection("appSettings");
            // Both reflection lookups use ?., so where these private fields are missing, only
            // RefreshSection takes effect.
            var system = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)?.GetValue(null);
            system?.GetType().GetField("cfg", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.SetValue(system, null);
        }

        public static T Get<T>(object owner, string field)
        {
            // Finds only non-public instance fields visible on the owner's runtime type, so
            // private fields of a base class are not found; a missing field throws
            // NullReferenceException.
            return (T)owner.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            // Looks up a public or non-public instance method by name; an overloaded name makes
            // GetMethod throw AmbiguousMatchException.
            return owner.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).Invoke(owner, args);
        }
    }
}
