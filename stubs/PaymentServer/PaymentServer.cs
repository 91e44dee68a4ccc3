// Stand-in for the SMS payment server that NetWork posts to (not the real server's code).
// Form POSTs to <any base>/smssession (gamecode, number, opt) open a session and answer the short code and SMS text
// to send; <base>/confirm (gamecode, session) answers unpaid unless a test marked the session paid through
// Pay(id). Answers are JSON with string values, as NetWork.PostCallBack reads
// them: error_code ("0" = success), message, number, session. One line is printed per request.
// Run: dotnet run --project stubs/PaymentServer [port]   (else GAME_PAYMENT_PORT, else 18080)
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

public class PaymentServer
{
    const string ShortCode = "8755";

    readonly HttpListener listener = new HttpListener();
    readonly Dictionary<string, (string amount, bool paid)> sessions = new Dictionary<string, (string, bool)>();
    int lastSession;

    public string BaseUrl { get; private set; }

    public static PaymentServer Start(int port)
    {
        PaymentServer server = new PaymentServer();
        server.BaseUrl = "http://127.0.0.1:" + port + "/";
        server.listener.Prefixes.Add(server.BaseUrl);
        server.listener.Start();
        new Thread(server.Serve) { IsBackground = true }.Start();
        return server;
    }

    public void Stop() { listener.Close(); }

    // Test-only: the player has paid for this session.
    public void Pay(string session)
    {
        lock (sessions)
            if (sessions.TryGetValue(session, out var s))
                sessions[session] = (s.amount, true);
    }

    void Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (Exception) { return; }
            try { Handle(context); }
            catch (Exception e) { Console.WriteLine("payment: " + e.Message); }
        }
    }

    void Handle(HttpListenerContext context)
    {
        string body = new StreamReader(context.Request.InputStream).ReadToEnd();
        NameValueCollection form = HttpUtility.ParseQueryString(body);
        string path = context.Request.Url.AbsolutePath.TrimEnd('/');
        Dictionary<string, string> answer;
        if (path.EndsWith("/smssession"))
            answer = NewSession(form["gamecode"], form["number"], form["opt"]);
        else if (path.EndsWith("/confirm"))
            answer = Confirm(form["session"] ?? "");
        else
            answer = Answer("404", "unknown method", "", "");
        byte[] bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer));
        Console.WriteLine("payment: " + context.Request.HttpMethod + " " + path + " " + body + " -> " + answer["error_code"]);
        context.Response.ContentType = "application/json";
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    Dictionary<string, string> NewSession(string gamecode, string amount, string opt)
    {
        string id;
        lock (sessions)
        {
            id = "S" + ++lastSession;
            sessions[id] = (amount, false);
        }
        return Answer("0", string.Format("{0} {1} {2} {3}", gamecode, opt, amount, id), ShortCode, id);
    }

    Dictionary<string, string> Confirm(string session)
    {
        lock (sessions)
        {
            if (!sessions.TryGetValue(session, out var s))
                return Answer("2", "Session not found.", "", session);
            if (!s.paid)
                return Answer("1", "Payment not received.", "", session);
            sessions.Remove(session);
            return Answer("0", "Payment received.", s.amount, session);
        }
    }

    static Dictionary<string, string> Answer(string errorCode, string message, string number, string session)
    {
        return new Dictionary<string, string>
        {
            ["error_code"] = errorCode, ["message"] = message, ["number"] = number, ["session"] = session
        };
    }

    static void Main(string[] args)
    {
        string port = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_PAYMENT_PORT");
        PaymentServer server = Start(string.IsNullOrEmpty(port) ? 18080 : int.Parse(port));
        Console.WriteLine("payment server on " + server.BaseUrl);
        Thread.Sleep(Timeout.Infinite);
    }
}
