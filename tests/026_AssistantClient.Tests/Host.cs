/*
 * Hosts the assistant web application inside the test process. Start copies the sample XML store
 * to a temp file, points PHONESYSTEM_STORE at the copy and runs the application's start handler
 * once per process. Request attaches an in-process session to the thread's HttpContext, reusing
 * the item collection kept for that session ID, so Login, Get and service calls with one ID share
 * session state. Recorder implements a subscribed client's callback channel and logs each
 * notification as text; Wire copies entities, builds the subscription password and subscribes;
 * Store adds an extension and waits until it can log in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.ServiceModel.Channels;
using System.ServiceModel.DomainServices.Hosting;
using System.ServiceModel.DomainServices.Server;
using System.Web;
using System.Web.Hosting;
using System.Web.Script.Serialization;
using System.Web.SessionState;
using AssistantClient.Web;
using AssistantClient.Web.Models.Serivice;
using Sollavex.Assistant;
using Xunit;

// The classes share one in-process site and store; run one at a time (Mono has crashed loading types for
// several at once).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AssistantClient.Tests
{
    /// <summary>
    /// The host's part (IIS + RIA hosting): starts the site once on a copy of the sample store, gives each call a
    /// request with the client's session, and calls the domain service's operations.
    /// </summary>
    public class Host
    {
        /// <summary>
        /// Guards _started, so concurrent callers of Start run the startup once and the rest return
        /// after it.
        /// </summary>
        static readonly object _lock = new object();
        static bool _started;

        public static void Start()
        {
            lock (_lock)
            {
                if (_started) return;
                // A random copy per process leaves the sample file unchanged; the relative path
                // climbs five levels from the build output.
                string store = Path.Combine(Path.GetTempPath(), "assistant_" + Path.GetRandomFileName() + ".xml");
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/PhoneSystem/sample/PhoneSystem.xml"), store);
                Environment.SetEnvironmentVariable("PHONESYSTEM_STORE", store);
                new Global().Application_Start(null, EventArgs.Empty);
                // Set only after the start handler returns, so if it throws, the next Start tries
                // again with a new copy.
                _started = true;
            }
        }

        /// <summary>
        /// Item collections per session ID, kept for the whole process: a later request with the
        /// same ID sees the values earlier ones stored.
        /// </summary>
        static readonly Dictionary<string, SessionStateItemCollection> _sessions = new Dictionary<string, SessionStateItemCollection>();

        /// <summary>A request of the client with this session on the current thread.</summary>
        public static void Request(string sessionID)
        {
            // A minimal context: empty file name, the local root URL, empty query, output
            // discarded.
            Request(sessionID, new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null)));
        }

        static void Request(string sessionID, HttpContext ctx)
        {
            SessionStateItemCollection items;
            // The first use of an ID creates its collection; the lock covers callers on several
            // threads.
            lock (_sessions)
                if (!_sessions.TryGetValue(sessionID, out items)) _sessions[sessionID] = items = new SessionStateItemCollection();
            // Constructor arguments: a 20-minute timeout, marked as a new session, cookie mode,
            // in-process storage, not read-only.
            SessionStateUtility.AddHttpSessionStateToContext(ctx, new HttpSessionStateContainer(sessionID, items,
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            // Code running later on this thread reads the session through HttpContext.Current.
            HttpContext.Current = ctx;
        }

        /// <summary>A GET of the site's *.svc handler in this session, as the README calls it: the answer's JSON read.</summary>
        public static object Get(string sessionID, string pathAndQuery)
        {
            // JavaScriptSerializer reads its settings from the configuration, which outside a site works only outside a request.
            HttpContext.Current = null;
            var json = new JavaScriptSerializer();
            // Runs the handler's static constructor too while no request is current.
            RuntimeHelpers.RunClassConstructor(typeof(DomainServiceHttpHandler).TypeHandle);
            // The text must contain a '?', or parts[1] throws; for Svc.svc/Op?a=1 the page is
            // Svc.svc/Op and the query a=1, and anything after a second '?' is dropped.
            string[] parts = pathAndQuery.Split('?');
            var answer = new StringWriter();
            // SimpleWorkerRequest writes the response body into answer; Request then adds the
            // session as for any other call.
            Request(sessionID, new HttpContext(new SimpleWorkerRequest("/", AppDomain.CurrentDomain.BaseDirectory, parts[0], parts[1], answer)));
            new DomainServiceHttpHandler().ProcessRequest(HttpContext.Current);
            // Flushed so the body is in answer before the status check and the JSON read; the
            // result is the serializer's dictionaries, arrays and plain values.
            HttpContext.Current.Response.Flush();
            Assert.Equal(200, HttpContext.Current.Response.StatusCode);
            return json.DeserializeObject(answer.ToString());
        }

        public static string Md5(string text)
        {
            // Login passes the PIN in this digest form.
            return Sollavex.Assistant.Utilities.Utils.SingletonInstance.ComputeMD5Digest(text);
        }

        /// <summary>Logs the extension in (the PIN is the sample store's: its number) in a new session.</summary>
        public static User Login(string extNo, string session)
        {
            // Start comes first, so Login works in a test that did not start the host; a rejected
            // PIN gives null.
            Start();
            Request(session);
            return new AuthenticationService().Login(extNo, Md5(extNo), false, null);
        }

        public static AssistantDomainService Service(string userName)
        {
            var service = new AssistantDomainService();
            // The service runs as a principal with this user name and no roles, set up for a query
            // operation.
            service.Initialize(new DomainServiceContext(new GenericPrincipal(new GenericIdentity(userName), new string[0]), DomainOperationType.Query));
            return service;
        }

        public static T Wait<T>(Func<T> probe, int seconds = 20) where T : class
        {
            // Probes every 100 ms, seconds x 10 times: the default 20 gives 200 tries; null if
            // every probe returns null.
            for (int i = 0; i < seconds * 10; i++)
            {
                T value = probe();
                if (value != null) return value;
                System.Threading.Thread.Sleep(100);
            }
            return null;
        }
    }

    /// <summary>A subscribed client's callback channel: records each pushed message's action or operation.</summary>
    public class Recorder : INotification
    {
        public readonly List<string> Received = new List<string>();

        /// <summary>
        /// Records the text under the lock, then completes synchronously: the callback runs at once
        /// with a finished result.
        /// </summary>
        IAsyncResult Rec(string what, AsyncCallback cb)
        {
            lock (Received) Received.Add(what);
            var ar = new Done();
            if (cb != null) cb(ar);
            return ar;
        }

        /// <summary>
        /// Messages are recorded as their action header and text, so Find can match on either.
        /// </summary>
        IAsyncResult Rec(Message m, AsyncCallback cb) { return Rec(m.Headers.Action + " " + m.ToString(), cb); }

        public string Find(string part)
        {
            // Returns the first record containing the text, or null when none does.
            lock (Received) return Received.Find(r => r.Contains(part));
        }

        /// <summary>
        /// Always complete; each read of AsyncWaitHandle returns a new, already signalled event.
        /// </summary>
        class Done : IAsyncResult
        {
            public object AsyncState { get { return null; } }
            public System.Threading.WaitHandle AsyncWaitHandle { get { return new System.Threading.ManualResetEvent(true); } }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }
        }

        public IAsyncResult BeginExtensionNotify(Message message, AsyncCallback callback, object state) { return Rec(message, callback); }
        public void EndExtensionNotify(IAsyncResult result) { }
        public IAsyncResult BeginSendExtDeleted(int id, AsyncCallback callback, object state) { return Rec("ExtDeleted " + id, callback); }
        public void EndSendExtDeleted(IAsyncResult result) { }
        public IAsyncResult BeginGroupNotify(Message message, AsyncCallback callback, object state) { return Rec(message, callback); }
        public void EndGroupNotify(IAsyncResult result) { }
        public IAsyncResult BeginSendGrpDeleted(int id, AsyncCallback callback, object state) { return Rec("GrpDeleted " + id, callback); }
        public void EndSendGrpDeleted(IAsyncResult result) { }
        public IAsyncResult BeginActiveConnNotify(Message message, AsyncCallback callback, object state) { return Rec(message, callback); }
        public void EndActiveConnNotify(IAsyncResult result) { }
        public IAsyncResult BeginActiveConnDeleted(int id, AsyncCallback callback, object state) { return Rec("ConnDeleted " + id, callback); }
        public void EndActiveConnDeleted(IAsyncResult result) { }
        public IAsyncResult BeginQueueNotify(Message message, AsyncCallback callback, object state) { return Rec(message, callback); }
        public void EndQueueNotify(IAsyncResult result) { }
        public IAsyncResult BeginSendQueueDeleted(int id, AsyncCallback callback, object state) { return Rec("QueueDeleted " + id, callback); }
        public void EndSendQueueDeleted(IAsyncResult result) { }
        public IAsyncResult BeginLoginResonse(int clientID, AsyncCallback callback, object state) { return Rec("LoginResponse " + clientID, callback); }
        public void EndLoginResonse(IAsyncResult result) { }
        public IAsyncResult BeginClientInitialezed(bool ready, AsyncCallback callback, object state) { return Rec("ClientInitialized", callback); }
        public void EndClientInitialezed(IAsyncResult result) { }
        public IAsyncResult BeginQSnapshotNotify(Message message, AsyncCallback callback, object state) { return Rec(message, callback); }
        public void EndQSnapshotNotify(IAsyncResult result) { }
        public IAsyncResult BeginAgQSnapshotNotify(Message message, AsyncCallback callback, object state) { return Rec(message, callback); }
        public void EndAgQSnapshotNotify(IAsyncResult result) { }
        public IAsyncResult BeginSendQueueMemberDeleted(Message message, AsyncCallback callback, object state) { return Rec(message, callback); }
        public void EndSendQueueMemberDeleted(IAsyncResult result) { }
        public IAsyncResult BeginPhoneBookUp(Message message, AsyncCallback callback, object state) { return Rec(message, callback); }
        public void EndPhoneBookUp(IAsyncResult result) { }
        public IAsyncResult BeginPhBookDel(int id, AsyncCallback callback, object state) { return Rec("PhBookDel " + id, callback); }
        public void EndPhBookDel(IAsyncResult result) { }
        public IAsyncResult BeginSendHasMissedCalls(int id, AsyncCallback callback, object state) { return Rec("HasMissedCalls " + id, callback); }
        public void EndSendHasMissedCalls(IAsyncResult result) { }
        /// <summary>
        /// The cached-state sends record nothing, so Find never sees them.
        /// </summary>
        public void SendChachedGrpst(Sollavex.Assistant.MessageContracts.GroupMessage groups) { }
        public void SendChachedGrpstddd(Sollavex.Assistant.MessageContracts.ExtensionMessage ext) { }
        public void SendChachedQueues(Sollavex.Assistant.MessageContracts.QueueMessage ext) { }
        public void SendChacheConns(Sollavex.Assistant.MessageContracts.ActivConnMessage conn) { }
        public void SendChachedQSpanshots(AssistantClient.Web.Models.MessageContracts.QSnapshotMessage snaphsotmessage) { }
        public void SendChacheAgSnapshot(AssistantClient.Web.Models.MessageContracts.AgSnapshotMessage agSnapshot) { }
        public IAsyncResult BeginSendChatMess(int srcID, string message, AsyncCallback callback, object state) { return Rec("Chat " + srcID + " " + message, callback); }
        public void EndSendChatMess(IAsyncResult result) { }
        public void LogOut() { Rec("LogOut", null); }
    }
}

namespace AssistantClient.Tests
{
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>What the wire does to an entity: the client gets a copy of its public properties.</summary>
    public static class Wire
    {
        /// <summary>
        /// Copies only public instance properties that are readable, writable and not indexers;
        /// each value is assigned as is, so referenced objects are shared with the original, not
        /// cloned.
        /// </summary>
        public static T Copy<T>(T entity) where T : new()
        {
            T copy = new T();
            foreach (var p in typeof(T).GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
                p.SetValue(copy, p.GetValue(entity));
            return copy;
        }

        /// <summary>The client's subscription password: its main session ID encrypted with its name and ID.</summary>
        public static string AuthPass(string userName, int clientID, string sessionID)
        {
            // The key is the user name followed by the client ID, padded on the left to 6 with the
            // name's first character and on the right to 10 with the ID's first digit: user 101
            // with ID 42 gives 10142, then 110142, then 1101424444. An empty name throws at
            // userName[0].
            string key = string.Format("{0}{1}", userName, clientID).PadLeft(6, userName[0]).PadRight(10, clientID.ToString()[0]);
            // The IV reverses the order: 42101, then 442101, then 4421011111; strings already
            // longer than 10 are not cut.
            string iv = string.Format("{0}{1}", clientID, userName).PadLeft(6, clientID.ToString()[0]).PadRight(10, userName[0]);
            // MD5 of each padded string gives 16 bytes, so the AES key is 128-bit; Aes.Create
            // defaults to CBC with PKCS7 padding.
            using (MD5 md5 = MD5.Create())
            using (Aes aes = Aes.Create())
            using (ICryptoTransform enc = aes.CreateEncryptor(md5.ComputeHash(Encoding.UTF8.GetBytes(key)), md5.ComputeHash(Encoding.UTF8.GetBytes(iv))))
            {
                byte[] data = Encoding.UTF8.GetBytes(sessionID);
                return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>Logs the extension in and subscribes its client to the pushed notifications.</summary>
        public static Recorder Subscribe(string extNo, string session)
        {
            Web.User user = Host.Login(extNo, session);
            var client = new Recorder();
            // The password encrypts the login session's ID, while the subscription itself is given
            // the separate -duplex session; Subscribe must return true.
            Assert.True(AssistPubSubSrv.Subscribe(extNo, user.UserID, AuthPass(extNo, user.UserID, session), client, null, session + "-duplex"));
            return client;
        }
    }
}

namespace AssistantClient.Tests
{
    using SOLLAVEX.Configuration;

    public static class Store
    {
        /// <summary>A new extension of the test's own (PIN = number), once the server has cached it.</summary>
        public static Web.User NewExtension(string number, string session)
        {
            Host.Start();
            // Creates the extension in the first tenant only when the number is unknown, so a
            // repeated call reuses it.
            if (PhoneSystem.Root.GetDNByNumber(number) == null)
            {
                Extension e = PhoneSystem.Root.GetTenants()[0].CreateExtension();
                e.Number = number;
                e.FirstName = "Test";
                e.LastName = number;
                e.VMPIN = number;
                e.Save();
            }
            // Each probe logs in again in the same session until the server accepts it, up to the
            // 20-second default; null on timeout.
            return Host.Wait(() => Host.Login(number, session));
        }
    }
}
