// PBX stand-in: a plain replacement for the innovaphone PBX's SOAP API (http://innovaphone.com/pbx),
// for running and testing norroMex where no PBX can be had. It is not the PBX: it answers the
// operations the connector calls over SOAP 1.1/HTTP with Basic credentials, serves the PBX's events
// from a text file (one Poll answer a line), and prints each request with its answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace PbxStandIn
{
    public class PbxStandIn
    {
        private static readonly XNamespace Pbx = "http://innovaphone.com/pbx";
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly HttpListener listener = new HttpListener();
        private readonly string credentials;
        private readonly string eventsFile;
        private readonly object sync = new object();
        // session handle -> (key, index of the next events line)
        private readonly Dictionary<int, int[]> sessions = new Dictionary<int, int[]>();
        private readonly Dictionary<string, int> userHandles = new Dictionary<string, int>();
        private int lastSession = 0;
        private int lastCall = 1000;

        /// <summary>Every request as printed: "Operation arg=value ... -> answer".</summary>
        public List<string> Requests { get; } = new List<string>();

        public PbxStandIn(int port, string user, string password, string eventsFile)
        {
            credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
            this.eventsFile = eventsFile;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/PBX0/");
        }

        public void Start()
        {
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await listener.GetContextAsync(); }
                    catch (Exception) { return; }
                    _ = Task.Run(() => Handle(context));
                }
            });
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            string operation = (context.Request.Headers["SOAPAction"] ?? "").Trim('"').Split('/').Last();
            if (context.Request.Headers["Authorization"] != "Basic " + credentials)
            {
                Log(operation + " -> 401 " + (context.Request.Headers["Authorization"] == null ? "no credentials" : "wrong credentials"));
                response.StatusCode = 401;
                response.AddHeader("WWW-Authenticate", "Basic realm=\"IPVA\"");
                response.Close();
                return;
            }
            XElement request;
            using (StreamReader reader = new StreamReader(context.Request.InputStream))
            {
                request = XDocument.Parse(reader.ReadToEnd()).Root.Element(Soap + "Body").Elements().First();
            }
            Dictionary<string, string> args = request.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);

            string answer;
            string body = Answer(operation, args, out answer);
            Log(operation + string.Concat(args.Select(a => " " + a.Key + "=" + a.Value)) + " -> " + answer);

            response.StatusCode = body == null ? 500 : 200;
            body = body ?? "<s:Fault><faultcode>s:Client</faultcode><faultstring>" + operation + " is not served by the PBX stand-in</faultstring></s:Fault>";
            byte[] bytes = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"" + Soap + "\"><s:Body>" + body + "</s:Body></s:Envelope>");
            response.ContentType = "text/xml; charset=utf-8";
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        /// <summary>Returns the body of the SOAP answer, or null for an operation not served.</summary>
        private string Answer(string operation, Dictionary<string, string> args, out string answer)
        {
            string result;
            lock (sync)
            {
                switch (operation)
                {
                    case "Initialize":
                        int key = Random.Shared.Next(1, int.MaxValue);
                        sessions[++lastSession] = new[] { key, 0 };
                        answer = lastSession + " key=" + key;
                        return Response(operation, "<return>" + lastSession + "</return><key>" + key + "</key>");
                    case "Echo":
                        int[] echoed;
                        bool open = sessions.TryGetValue(Int(args, "session"), out echoed) && echoed[0] == Int(args, "key");
                        answer = open ? args["session"] : "0";
                        return Response(operation, "<return>" + answer + "</return>");
                    case "End":
                        sessions.Remove(Int(args, "session"));
                        answer = "ended";
                        return Response(operation, "");
                    case "UserInitialize":
                        string cn = args.GetValueOrDefault("user", "");
                        int handle;
                        if (!userHandles.TryGetValue(cn, out handle))
                        {
                            handle = KnownUsers().Contains(cn) ? userHandles.Count + 1 : 0;
                            if (handle != 0)
                                userHandles[cn] = handle;
                        }
                        answer = handle.ToString();
                        return Response(operation, "<return>" + handle + "</return>");
                    case "UserCall":
                        int call = userHandles.ContainsValue(Int(args, "user")) ? ++lastCall : 0;
                        answer = call.ToString();
                        return Response(operation, "<return>" + call + "</return>");
                    case "UserConnect":
                    case "UserEnd":
                        answer = "done";
                        return Response(operation, "");
                    case "Poll":
                        break;
                    default:
                        answer = "not served";
                        return null;
                }
            }
            result = NextEvent(Int(args, "session"));
            answer = result == "" ? "(no event)" : result;
            return Response(operation, "<return>" + result + "</return>");
        }

        /// <summary>The session's next line of the events file; waits about a second for one.</summary>
        private string NextEvent(int session)
        {
            for (int wait = 0; wait < 10; wait++)
            {
                lock (sync)
                {
                    int[] state;
                    if (!sessions.TryGetValue(session, out state))
                        return "";
                    string[] lines = EventLines();
                    if (state[1] < lines.Length)
                        return lines[state[1]++];
                }
                Thread.Sleep(100);
            }
            return "";
        }

        private string[] EventLines()
        {
            return File.ReadAllLines(eventsFile).Where(l => l.Trim() != "").ToArray();
        }

        private HashSet<string> KnownUsers()
        {
            return EventLines()
                .SelectMany(l => XElement.Parse("<r xmlns=\"" + Pbx + "\">" + l + "</r>").Elements(Pbx + "user"))
                .Select(u => (string)u.Element(Pbx + "cn") ?? "").ToHashSet();
        }

        private static int Int(Dictionary<string, string> args, string name)
        {
            int value;
            return int.TryParse(args.GetValueOrDefault(name), out value) ? value : 0;
        }

        private static string Response(string operation, string content)
        {
            return "<" + operation + "Response xmlns=\"" + Pbx + "\">" + content + "</" + operation + "Response>";
        }

        private void Log(string line)
        {
            lock (Requests)
            {
                Requests.Add(line);
            }
            Console.WriteLine(line);
        }

        public static void Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.WriteLine("usage: PbxStandIn <port> <user> <password> <events-file>");
                Environment.Exit(1);
            }
            PbxStandIn standIn = new PbxStandIn(int.Parse(args[0]), args[1], args[2], args[3]);
            standIn.Start();
            Console.WriteLine("PBX stand-in listening on http://127.0.0.1:" + args[0] + "/PBX0/user.soap, events from " + args[3]);
            using ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
            stop.WaitOne();
            standIn.Stop();
        }
    }
}
