// Stand-in for the school's server that DorreLia talks to (the school's web site in URL mode and
// its REST API in API mode), which cannot be had here. It answers from the files of a data folder
// and from what each request carries, and stores what the program uploads.
//
//   mono SchoolServer.exe <port> <data-folder> [<https-port> <certificate.pfx>]
//
// It listens on http://127.0.0.1:<port>/ only and, given an HTTPS port and a certificate (with its
// key, no password), also takes TLS connections on 127.0.0.1:<https-port> and serves them the same
// way (the program sends URL-mode uploads over HTTPS). make-certificate.sh makes such a
// certificate on this machine and tells Mono to trust it.
//
// Data folder (every file is optional; a missing one gives the route's refusal or an empty answer):
//   users.txt          students, "username:password" a line ("#" starts a comment); "name:" needs no password
//   site-login.txt     "user:password": HTTP Basic login demanded by every URL-mode route (the school
//                      settings' Username/Password); without this file those routes are open
//   www/               GET /<path> sends www/<path> as is: processes.txt (HTTPServer + "processes.txt"),
//                      version.txt (VersionControlURL: <PC>..</PC> <BUILD>..</BUILD>), ...
//   classes.txt        GET /exams without a username (the class list read at start-up)
//   exams.txt          GET /exams?username=&password= (DownloadExamsURL): exam records, one a line, 20
//                      comma-separated fields, the third the user name; the student's are sent joined by "&&&"
//   api/schoolsetting/<SchoolCode>.json   POST /api/software/schoolsetting {SchoolCode}
//   api/processes.json                    GET  /api/software/processes (a JSON array of names)
//   api/exams/<username>.json             POST /api/software/exams and /download/exams {SchoolCode, Username,
//                                         Password}: that student's JSON array of exams, "[]" if none
//   api/files/<ExamFile>                  POST /api/software/download/exam/file: sent as base64 text when
//                                         a listed exam has the body's ExamId, UserId, ExamFile and PassCode
//   (POST /api/software/exam/start answers true for a listed exam (ExamId, UserId) inside its
//    ReleaseDate..DueDate, else false; POST /api/token {Username, Password} answers {Username, Token})
//   uploads/           written: POST /upload (HTTPUploadURL) files as uploads/<file name>;
//                      uploads/api/<GUID>.json (examinfo) and uploads/api/<GUID>-<file name> (examfile)
// Refusals: 401 for a wrong site login (with a Basic challenge), a wrong student login on the API or
// a bearer token this server did not issue (an empty "Bearer " passes: the program never asks for
// one); 403 for a wrong student login on /exams; 404 for an unknown school code, exam, exam file or
// upload GUID; 400 for a body that cannot be read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SchoolServer
{
    public static class Program
    {
        static string data;
        static readonly HashSet<string> tokens = new HashSet<string>();
        static readonly Encoding latin1 = Encoding.GetEncoding(28591);

        public static int Main(string[] args)
        {
            int port, httpsPort = 0;
            if ((args.Length != 2 && args.Length != 4) || !int.TryParse(args[0], out port) || !Directory.Exists(args[1])
                || (args.Length == 4 && (!int.TryParse(args[2], out httpsPort) || !File.Exists(args[3]))))
            {
                Console.Error.WriteLine("usage: mono SchoolServer.exe <port> <data-folder> [<https-port> <certificate.pfx>]");
                return 2;
            }
            data = Path.GetFullPath(args[1]);
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            if (httpsPort != 0)
                ServeHttps(httpsPort, new X509Certificate2(args[3], ""), port);
            Console.WriteLine("SchoolServer listening on http://127.0.0.1:" + port + "/" + (httpsPort != 0 ? " and https://127.0.0.1:" + httpsPort + "/" : "") + " serving " + data);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                int status;
                string type = "text/plain; charset=utf-8", text;
                try
                {
                    byte[] body = ReadAll(ctx.Request.InputStream);
                    status = Handle(ctx.Request, ctx.Response, body, out text, ref type);
                }
                catch (Exception ex)
                {
                    status = ex is JsonException ? 400 : 500;
                    text = ex.Message;
                }
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + ctx.Request.HttpMethod + " " + ctx.Request.RawUrl + " -> " + status);
                try
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(text ?? "");
                    ctx.Response.StatusCode = status;
                    ctx.Response.ContentType = type;
                    ctx.Response.ContentLength64 = bytes.Length;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
                catch (Exception ex) { Console.WriteLine("reply failed: " + ex.Message); }
            }
        }

        // HTTPS: each TLS connection is decrypted and passed on to the HTTP listener, and its
        // answers go back encrypted.
        static void ServeHttps(int httpsPort, X509Certificate2 certificate, int port)
        {
            var tls = new TcpListener(IPAddress.Loopback, httpsPort);
            tls.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = tls.AcceptTcpClient();
                    new Thread(() => Relay(client, certificate, port)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        static void Relay(TcpClient client, X509Certificate2 certificate, int port)
        {
            try
            {
                using (client)
                using (var secure = new SslStream(client.GetStream()))
                using (var plain = new TcpClient("127.0.0.1", port))
                {
                    secure.AuthenticateAsServer(certificate, false, SslProtocols.Tls12, false);
                    NetworkStream http = plain.GetStream();
                    var answers = new Thread(() => { try { http.CopyTo(secure); } catch (IOException) { } });
                    answers.Start();
                    secure.CopyTo(http);
                    plain.Client.Shutdown(SocketShutdown.Send);
                    answers.Join();
                }
            }
            catch (Exception ex) { Console.WriteLine("https connection failed: " + ex.Message); }
        }

        static int Handle(HttpListenerRequest req, HttpListenerResponse res, byte[] body, out string text, ref string type)
        {
            string path = Uri.UnescapeDataString(req.Url.AbsolutePath);
            bool post = req.HttpMethod.Equals("POST", StringComparison.OrdinalIgnoreCase); // WebClient.UploadFile sends "Post"
            text = "";
            if (!path.StartsWith("/api/", StringComparison.OrdinalIgnoreCase))
            {
                if (!SiteLoginOk(req))
                {
                    res.AddHeader("WWW-Authenticate", "Basic realm=\"school\"");
                    text = "Unauthorized";
                    return 401;
                }
                if (path == "/exams") return Exams(req, out text);
                if (path == "/upload" && post) return Upload(req, body, out text);
                string file = Path.GetFullPath(Path.Combine(data, "www", path.TrimStart('/')));
                if (post || !file.StartsWith(Path.Combine(data, "www") + Path.DirectorySeparatorChar) || !File.Exists(file)) { text = "Not found"; return 404; }
                text = File.ReadAllText(file);
                return 200;
            }

            // API mode. A bearer token, when one is sent, must be one this server issued.
            string auth = req.Headers["Authorization"] ?? "";
            if (auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) && auth.Substring(7).Trim() != "" && !tokens.Contains(auth.Substring(7).Trim()))
            {
                text = "Invalid token";
                return 401;
            }
            type = "application/json; charset=utf-8";
            string route = path.ToLowerInvariant();
            if (route == "/api/software/processes" && !post)
                return Json(Path.Combine(data, "api", "processes.json"), "[]", out text);
            if (!post) { text = "Method not allowed"; return 405; }
            Match m = Regex.Match(route, "^/api/software/upload/examfile/([0-9a-f-]{36})$");
            if (m.Success)
            {
                if (!File.Exists(Path.Combine(data, "uploads", "api", m.Groups[1].Value + ".json"))) { text = "\"No exam information for this GUID\""; return 404; }
                // A form with the file (WebClient.UploadFile), or under Mono, for the method "Post", the bare bytes.
                var part = (req.ContentType ?? "").StartsWith("multipart/") ? Parts(req.ContentType, body).FirstOrDefault(p => p.Item2 != null)
                    : Tuple.Create("file", "examfile", body);
                if (part == null || part.Item3.Length == 0) { text = "\"No file\""; return 400; }
                string stored = m.Groups[1].Value + "-" + Path.GetFileName(part.Item2);
                File.WriteAllBytes(Path.Combine(data, "uploads", "api", stored), part.Item3);
                text = JsonConvert.SerializeObject(new { GUID = m.Groups[1].Value, Stored = stored });
                return 200;
            }
            string[] routes = { "/api/token", "/api/software/schoolsetting", "/api/software/exams", "/api/software/download/exams",
                "/api/software/download/exam/file", "/api/software/exam/start", "/api/software/upload/examinfo" };
            if (!routes.Contains(route)) { text = "\"Not found\""; return 404; }
            JObject o = body.Length == 0 ? new JObject() : JObject.Parse(Encoding.UTF8.GetString(body).Trim('\uFEFF'));

            switch (route)
            {
                case "/api/token":
                    string user = CheckUser((string)o["Username"], (string)o["Password"]);
                    if (user == null) { text = "\"Invalid user name or password\""; return 401; }
                    string token = Guid.NewGuid().ToString("N");
                    tokens.Add(token);
                    text = JsonConvert.SerializeObject(new { Username = user, Token = token });
                    return 200;
                case "/api/software/schoolsetting":
                    return Json(SchoolFile((string)o["SchoolCode"]), null, out text);
                case "/api/software/exams":
                case "/api/software/download/exams":
                    if (!File.Exists(SchoolFile((string)o["SchoolCode"]))) { text = "\"Unknown school\""; return 404; }
                    string student = CheckUser((string)o["Username"], (string)o["Password"]);
                    if (student == null) { text = "\"Invalid user name or password\""; return 401; }
                    return Json(SafeName(student) == null ? "" : Path.Combine(data, "api", "exams", student + ".json"), "[]", out text);
                case "/api/software/download/exam/file":
                    JObject exam = FindExam(o);
                    string name = SafeName((string)o["ExamFile"]);
                    if (exam == null || name == null || (string)exam["ExamFile"] != name || ((string)exam["PassCode"] ?? "") != ((string)o["PassCode"] ?? "")
                        || !File.Exists(Path.Combine(data, "api", "files", name))) { text = "\"Exam file not found\""; return 404; }
                    type = "text/plain; charset=utf-8";
                    text = Convert.ToBase64String(File.ReadAllBytes(Path.Combine(data, "api", "files", name)));
                    return 200;
                case "/api/software/exam/start":
                    exam = FindExam(o);
                    if (exam == null) { text = "\"Exam not found\""; return 404; }
                    bool notYet = exam["ReleaseDate"]?.Type == JTokenType.Date && (DateTime)exam["ReleaseDate"] > DateTime.Now;
                    bool over = exam["DueDate"]?.Type == JTokenType.Date && (DateTime)exam["DueDate"] < DateTime.Now;
                    text = notYet || over ? "false" : "true";
                    return 200;
                default: // "/api/software/upload/examinfo"
                    Guid guid;
                    if (!Guid.TryParse((string)o["GUID"], out guid)) { text = "\"GUID missing\""; return 400; }
                    Directory.CreateDirectory(Path.Combine(data, "uploads", "api"));
                    File.WriteAllBytes(Path.Combine(data, "uploads", "api", guid + ".json"), body);
                    text = JsonConvert.SerializeObject(new { GUID = guid.ToString(), Stored = guid + ".json" });
                    return 200;
            }
        }

        // DownloadExamsURL: the class list when no user is named, else the student's exam records.
        static int Exams(HttpListenerRequest req, out string text)
        {
            var q = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            int at = req.RawUrl.IndexOf('?');
            foreach (string kv in (at < 0 ? "" : req.RawUrl.Substring(at + 1)).Split('&'))
            {
                int eq = kv.IndexOf('=');
                if (eq > 0) q[Uri.UnescapeDataString(kv.Substring(0, eq))] = Uri.UnescapeDataString(kv.Substring(eq + 1));
            }
            string username;
            if (!q.TryGetValue("username", out username) || username == "")
            {
                text = ReadText("classes.txt");
                return 200;
            }
            string password;
            q.TryGetValue("password", out password);
            string user = CheckUser(username, password);
            if (user == null) { text = "Invalid user name or password"; return 403; }
            var records = ReadText("exams.txt").Split('\n').Select(l => l.Trim('\r'))
                .Where(l => { string[] f = l.Split(','); return f.Length > 2 && f[2].Trim().Equals(user, StringComparison.OrdinalIgnoreCase); });
            text = string.Concat(records.Select(r => r + "&&&"));
            return 200;
        }

        // HTTPUploadURL: a multipart form with the file in "fileExam" and, for some, "userEmail".
        static int Upload(HttpListenerRequest req, byte[] body, out string text)
        {
            var parts = Parts(req.ContentType, body);
            var file = parts.FirstOrDefault(p => p.Item1 == "fileExam" && !string.IsNullOrEmpty(Path.GetFileName(p.Item2 ?? "")));
            if (file == null) { text = "ERROR: no fileExam part"; return 400; }
            var email = parts.FirstOrDefault(p => p.Item1 == "userEmail");
            Directory.CreateDirectory(Path.Combine(data, "uploads"));
            string name = Path.GetFileName(file.Item2);
            File.WriteAllBytes(Path.Combine(data, "uploads", name), file.Item3);
            Console.WriteLine("stored uploads/" + name + (email == null ? "" : " from " + latin1.GetString(email.Item3)));
            text = "SUCCESS " + name;
            return 200;
        }

        // The parts of a multipart/form-data body: (field name, file name or null, content).
        static List<Tuple<string, string, byte[]>> Parts(string contentType, byte[] body)
        {
            var parts = new List<Tuple<string, string, byte[]>>();
            Match b = Regex.Match(contentType ?? "", "boundary=\"?([^\";]+)");
            if (!b.Success) return parts;
            string s = latin1.GetString(body);
            foreach (string chunk in s.Split(new[] { "--" + b.Groups[1].Value }, StringSplitOptions.None).Skip(1))
            {
                int h = chunk.IndexOf("\r\n\r\n");
                if (h < 0) continue;
                string head = chunk.Substring(0, h), content = chunk.Substring(h + 4);
                if (content.EndsWith("\r\n")) content = content.Substring(0, content.Length - 2);
                Match name = Regex.Match(head, "(?<!file)name=\"([^\"]*)\""), file = Regex.Match(head, "filename=\"([^\"]*)\"");
                if (name.Success) parts.Add(Tuple.Create(name.Groups[1].Value, file.Success ? file.Groups[1].Value : null, latin1.GetBytes(content)));
            }
            return parts;
        }

        // The listed exam with the request's ExamId and UserId, from any api/exams/*.json.
        static JObject FindExam(JObject o)
        {
            string dir = Path.Combine(data, "api", "exams");
            if (!Directory.Exists(dir)) return null;
            return Directory.GetFiles(dir, "*.json").SelectMany(f => JArray.Parse(File.ReadAllText(f)).OfType<JObject>())
                .FirstOrDefault(e => (string)e["ExamId"] == (string)o["ExamId"] && ((string)e["UserId"] ?? "0") == ((string)o["UserId"] ?? "0"));
        }

        // The user's name as users.txt spells it when the password matches, else null.
        static string CheckUser(string username, string password)
        {
            foreach (string line in ReadText("users.txt").Split('\n').Select(l => l.Trim()))
            {
                int c = line.IndexOf(':');
                if (line.StartsWith("#") || c < 1) continue;
                if (line.Substring(0, c).Equals((username ?? "").Trim(), StringComparison.OrdinalIgnoreCase) && line.Substring(c + 1) == (password ?? ""))
                    return line.Substring(0, c);
            }
            return null;
        }

        static bool SiteLoginOk(HttpListenerRequest req)
        {
            string file = Path.Combine(data, "site-login.txt");
            if (!File.Exists(file)) return true;
            string auth = req.Headers["Authorization"] ?? "";
            if (!auth.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return false;
            try { return Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6).Trim())) == File.ReadAllText(file).Trim(); }
            catch (FormatException) { return false; }
        }

        static int Json(string file, string missing, out string text)
        {
            bool there = file != "" && File.Exists(file);
            text = there ? File.ReadAllText(file) : missing ?? "\"Not found\"";
            return there || missing != null ? 200 : 404;
        }

        static string SchoolFile(string code)
        {
            string name = SafeName((code ?? "").Trim());
            return name == null ? "" : Path.Combine(data, "api", "schoolsetting", name + ".json");
        }

        // A plain file name (no folder part, not hidden), or null.
        static string SafeName(string name) =>
            !string.IsNullOrEmpty(name) && Path.GetFileName(name) == name && !name.StartsWith(".") && name.IndexOf('\\') < 0 ? name : null;

        static string ReadText(string name)
        {
            string file = Path.Combine(data, name);
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }

        static byte[] ReadAll(Stream s)
        {
            using (var m = new MemoryStream()) { s.CopyTo(m); return m.ToArray(); }
        }
    }
}
