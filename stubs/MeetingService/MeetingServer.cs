// Stand-in for the online meeting service's REST API that EvreRia calls (password-grant OAuth token;
// create, read, list and delete meetings). It listens on 127.0.0.1 only, keeps the accounts it is given
// and the meetings created, and answers from that state.
// Start: mono MeetingService.exe [--port N] login:password ...
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace MeetingService
{
    public class MeetingServer : IDisposable
    {
        class Meeting
        {
            public long Id;
            public string Organizer, Subject, MeetingType, PasswordRequired;
            public DateTime Start, End;
        }

        readonly Dictionary<string, string> accounts = new Dictionary<string, string>();
        readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        /// <summary>
        /// Meetings live only in this in-memory list, so they are gone once the process ends,
        /// unlike the real service, which keeps them.
        /// </summary>
        readonly List<Meeting> meetings = new List<Meeting>();
        readonly Random random = new Random();
        readonly HttpListener listener = new HttpListener();
        readonly JavaScriptSerializer json = new JavaScriptSerializer();

        public int Port { get; }

        public MeetingServer(int port, IEnumerable<string> logins)
        {
            foreach (string login in logins)
            {
                int colon = login.IndexOf(':');
                accounts[login.Substring(0, colon)] = login.Substring(colon + 1);
            }
            Port = port;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>Ids of the meetings the service holds now.</summary>
        public long[] MeetingIds { get { lock (meetings) return meetings.Select(m => m.Id).ToArray(); } }

        static void Main(string[] args)
        {
            int port = 8351;
            var logins = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else logins.Add(args[i]);
            }
            using (new MeetingServer(port, logins))
            {
                Console.WriteLine("Meeting service stand-in on http://127.0.0.1:{0}/ (accounts: {1}); Ctrl+C stops it.",
                    port, string.Join(", ", logins.Select(l => l.Split(':')[0])));
                Thread.Sleep(Timeout.Infinite);
            }
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(context); }
                catch (Exception e) { Reply(context, 500, Error("InternalError", e.Message)); }
            }
        }

        void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            string path = request.Url.AbsolutePath.TrimEnd('/');
            Console.WriteLine("{0} {1}", request.HttpMethod, path);
            if (path == "/oauth/access_token")
            {
                string user = request.QueryString["user_id"] ?? "", password;
                if (request.QueryString["grant_type"] != "password" ||
                    !accounts.TryGetValue(user, out password) || password != request.QueryString["password"])
                {
                    Reply(context, 401, Error("AuthFailure", "The user id or password is not valid."));
                    return;
                }
                string token = Guid.NewGuid().ToString("N");
                lock (tokens) tokens[token] = user;
                Reply(context, 200, new Dictionary<string, object> { { "access_token", token } });
                return;
            }
            if (!path.StartsWith("/G2M/rest/meetings"))
            {
                Reply(context, 404, Error("NotFound", "No such resource."));
                return;
            }
            string organizer;
            lock (tokens) tokens.TryGetValue(request.QueryString["oauth_token"] ?? "", out organizer);
            if (organizer == null)
            {
                Reply(context, 403, Error("InvalidToken", "The access token is not valid."));
                return;
            }
            string key = path.Substring("/G2M/rest/meetings".Length).TrimStart('/');
            lock (meetings)
            {
                var own = meetings.Where(m => m.Organizer == organizer);
                if (key.Length == 0 && request.HttpMethod == "POST")
                {
                    var body = (Dictionary<string, object>)json.DeserializeObject(new StreamReader(request.InputStream).ReadToEnd());
                    var meeting = new Meeting
                    {
                        Organizer = organizer,
                        Subject = (string)body["subject"],
                        Start = DateTime.Parse((string)body["starttime"]).ToUniversalTime(),
                        End = DateTime.Parse((string)body["endtime"]).ToUniversalTime(),
                        MeetingType = (string)body["meetingtype"],
                        PasswordRequired = (string)body["passwordrequired"]
                    };
                    do meeting.Id = random.Next(100000000, 999999999); while (meetings.Any(m => m.Id == meeting.Id));
                    meetings.Add(meeting);
                    Reply(context, 201, new[] { new Dictionary<string, object> {
                        { "meetingid", meeting.Id }, { "joinURL", JoinUrl(meeting) },
                        { "conferenceCallInfo", CallInfo(meeting) } } });
                }
                else if (key.Length == 0 && request.HttpMethod == "GET")
                {
                    DateTime from = DateTime.Parse(request.QueryString["startDate"]).ToUniversalTime();
                    DateTime to = DateTime.Parse(request.QueryString["endDate"]).ToUniversalTime();
                    Reply(context, 200, own.Where(m => m.Start < to && m.End > from).Select(Describe).ToArray());
                }
                else
                {
                    var meeting = own.FirstOrDefault(m => m.Id.ToString() == key);
                    if (meeting == null)
                        Reply(context, 404, Error("NoSuchMeeting", "The meeting " + key + " does not exist."));
                    else if (request.HttpMethod == "DELETE")
                    {
                        meetings.Remove(meeting);
                        Reply(context, 204, null);
                    }
                    else
                        Reply(context, 200, new[] { Describe(meeting) });
                }
            }
        }

        string JoinUrl(Meeting meeting)
        {
            return "http://127.0.0.1:" + Port + "/join/" + meeting.Id;
        }

        // The access code is the meeting id in groups of three, last in the text.
        static string CallInfo(Meeting meeting)
        {
            string id = meeting.Id.ToString();
            return "Call +1 555 0100, access code " + id.Substring(0, 3) + "-" + id.Substring(3, 3) + "-" + id.Substring(6);
        }

        Dictionary<string, object> Describe(Meeting meeting)
        {
            return new Dictionary<string, object> {
                { "meetingid", meeting.Id }, { "subject", meeting.Subject },
                { "startTime", meeting.Start.ToString("yyyy-MM-ddTHH:mm:ssZ") },
                { "endTime", meeting.End.ToString("yyyy-MM-ddTHH:mm:ssZ") },
                { "meetingType", meeting.MeetingType }, { "passwordRequired", meeting.PasswordRequired },
                { "conferenceCallInfo", CallInfo(meeting) }, { "joinURL", JoinUrl(meeting) } };
        }

        static Dictionary<string, object> Error(string code, string message)
        {
            return new Dictionary<string, object> { { "int_err_code", code }, { "msg", message } };
        }

        void Reply(HttpListenerContext context, int status, object body)
        {
            context.Response.StatusCode = status;
            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(json.Serialize(body));
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
