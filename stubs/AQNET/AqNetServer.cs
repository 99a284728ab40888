// Stand-in for the product's AQNET SOAP web service (WebService/AQNetWebService.asmx) as EvreRia calls it:
// GetUserToken, GetG2MAcctInfo, SetG2MAcctInfo, ReleaseUseToken. It listens on 127.0.0.1 only and keeps
// the users it is given, the tokens it hands out and each user's stored meeting account.
// Start: mono AQNET.exe [--port N] login[@domain]:password[:meetingId:meetingPassword:subject] ...
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace AQNET
{
    public class AqNetServer : IDisposable
    {
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/", ServiceNs = "http://tempuri.org/";

        class User
        {
            public string Password;
            public string[] Account = { "", "", "" };
        }

        readonly Dictionary<string, User> users = new Dictionary<string, User>();
        readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        readonly HttpListener listener = new HttpListener();

        public AqNetServer(int port, IEnumerable<string> logins)
        {
            foreach (string login in logins)
            {
                string[] parts = login.Split(':');
                var user = new User { Password = parts[1] };
                if (parts.Length >= 5) user.Account = new[] { parts[2], parts[3], parts[4] };
                users[parts[0]] = user;
            }
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/WebService/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>The meeting account stored for a user: id, password, subject.</summary>
        public string[] AccountOf(string login) { lock (users) return users[login].Account; }

        /// <summary>Number of tokens handed out and not yet released.</summary>
        public int OpenTokens { get { lock (users) return tokens.Count; } }

        static void Main(string[] args)
        {
            int port = 8352;
            var logins = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else logins.Add(args[i]);
            }
            using (new AqNetServer(port, logins))
            {
                Console.WriteLine("AQNET stand-in on http://127.0.0.1:{0}/WebService/AQNetWebService.asmx (users: {1}); Ctrl+C stops it.",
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
                catch (Exception e) { Reply(context, 500, "Fault", new[] { e.Message }); }
            }
        }

        void Answer(HttpListenerContext context)
        {
            var request = new XmlDocument();
            request.Load(context.Request.InputStream);
            var ns = new XmlNamespaceManager(request.NameTable);
            ns.AddNamespace("s", SoapNs);
            var call = (XmlElement)request.SelectSingleNode("/s:Envelope/s:Body/*", ns);
            Func<string, string> arg = name => call[name, ServiceNs]?.InnerText ?? "";
            Console.WriteLine("SOAP {0}", call.LocalName);
            lock (users)
            {
                string login;
                tokens.TryGetValue(arg("userToken"), out login);
                switch (call.LocalName)
                {
                    case "GetUserToken":
                        string name = arg("login") + (arg("serviceDomain").Length > 0 ? "@" + arg("serviceDomain") : "");
                        User user;
                        string token = "";
                        if (users.TryGetValue(name, out user) && user.Password == arg("password"))
                        {
                            token = Guid.NewGuid().ToString("N");
                            tokens[token] = name;
                        }
                        Reply(context, 200, call.LocalName, token);
                        break;
                    case "GetG2MAcctInfo":
                        Reply(context, 200, call.LocalName, login == null ? new string[0] : users[login].Account);
                        break;
                    case "SetG2MAcctInfo":
                        if (login != null) users[login].Account = new[] { arg("id"), arg("password"), arg("subject") };
                        Reply(context, 200, call.LocalName, login != null);
                        break;
                    case "ReleaseUseToken":
                        Reply(context, 200, call.LocalName, login != null && tokens.Remove(arg("userToken")));
                        break;
                    default:
                        Reply(context, 500, "Fault", new[] { "Unknown method " + call.LocalName });
                        break;
                }
            }
        }

        // Writes <{method}Response><{method}Result>...</...></...> in a SOAP envelope; a string[] result is an
        // array of anyType holding strings, a fault is a soap:Fault.
        static void Reply(HttpListenerContext context, int status, string method, object result)
        {
            var body = new StringBuilder();
            var settings = new XmlWriterSettings { OmitXmlDeclaration = true };
            using (var w = XmlWriter.Create(body, settings))
            {
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                w.WriteStartElement("soap", "Body", SoapNs);
                if (method == "Fault")
                {
                    w.WriteStartElement("soap", "Fault", SoapNs);
                    w.WriteElementString("faultcode", "soap:Server");
                    w.WriteElementString("faultstring", ((string[])result)[0]);
                    w.WriteEndElement();
                }
                else
                {
                    w.WriteStartElement(method + "Response", ServiceNs);
                    w.WriteStartElement(method + "Result", ServiceNs);
                    if (result is string[] items)
                        foreach (string item in items)
                        {
                            w.WriteStartElement("anyType", ServiceNs);
                            w.WriteAttributeString("xsi", "type", "http://www.w3.org/2001/XMLSchema-instance", "xsd:string");
                            w.WriteString(item);
                            w.WriteEndElement();
                        }
                    else
                        w.WriteString(result is bool b ? (b ? "true" : "false") : (string)result);
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
            }
            byte[] bytes = new UTF8Encoding(false).GetBytes(body.ToString());
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
