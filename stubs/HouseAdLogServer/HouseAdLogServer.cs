// Replacement of the house-ad log server (not its code): an HTTP server on 127.0.0.1 that takes the
// batches HouseAdsTrackingServerInterface posts to log/impression and log/click, keeps and prints each
// record. Run alone: dotnet run --project stubs/HouseAdLogServer [port]; it stops at end of input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;

public sealed class HouseAdLogServer : IDisposable
{
    readonly HttpListener m_Listener = new HttpListener();

    public readonly List<string> Records = new List<string>();
    /// <summary>The next this many posts are answered 503, as a server that is down would.</summary>
    public int FailNext;
    public readonly string Url;

    public HouseAdLogServer(int port)
    {
        Url = "http://127.0.0.1:" + port + "/";
        m_Listener.Prefixes.Add(Url);
        m_Listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    void Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = m_Listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            context.Response.StatusCode = Handle(context.Request);
            context.Response.Close();
        }
    }

    int Handle(HttpListenerRequest request)
    {
        var path = request.Url.AbsolutePath.Trim('/');
        if (request.HttpMethod != "POST" || (path != "log/impression" && path != "log/click"))
            return 404;
        if (FailNext > 0)
        {
            FailNext--;
            return 503;
        }
        string body;
        using (var reader = new StreamReader(request.InputStream))
            body = reader.ReadToEnd();
        var form = HttpUtility.ParseQueryString(body);
        var slots = form.GetValues("r[]") ?? new string[0];
        var ages = form.GetValues("t[]") ?? new string[0];
        var updated = form.GetValues("u[]") ?? new string[0];
        if (ages.Length != slots.Length || updated.Length != slots.Length)
            return 400;
        for (var i = 0; i < slots.Length; i++)
        {
            var record = path.Substring(4) + " app=" + form["i"] + " slot=" + slots[i] + " age=" + ages[i] + "s updated=" + updated[i];
            lock (Records)
                Records.Add(record);
            Console.WriteLine(record);
        }
        return 200;
    }

    public void Dispose()
    {
        m_Listener.Close();
    }

    static void Main(string[] args)
    {
        using (var server = new HouseAdLogServer(args.Length > 0 ? int.Parse(args[0]) : 2095))
        {
            Console.WriteLine("House-ad log server on " + server.Url + " (end of input stops it)");
            while (Console.ReadLine() != null)
            {
            }
        }
    }
}
