// A plain stand-in for the game's high-score web server: it keeps the entries in memory.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

public static class ScoreServer
{
    static readonly string footer = "\n<!-- footer added by the score host -->".PadRight(154);

    public static void Main(string[] args) { Start(int.Parse(args[0])).Join(); }

    public static Thread Start(int port)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        var entries = new List<(string name, int highscore)>();
        var thread = new Thread(() => { while (true) Answer(listener.GetContext(), entries); }) { IsBackground = true };
        thread.Start();
        return thread;
    }

    static void Answer(HttpListenerContext context, List<(string name, int highscore)> entries)
    {
        var query = context.Request.QueryString;
        var reply = "stored";
        if (context.Request.Url.AbsolutePath == "/upload")
            entries.Add((query["name"] ?? "", int.Parse(query["highscore"])));
        else
        {
            var entry = entries.OrderByDescending(e => e.highscore).ElementAtOrDefault(int.Parse(query["place"]) - 1);
            reply = (query["field"] == "name" ? entry.name ?? "" : entry.highscore.ToString()) + footer;
        }
        context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(reply));
        context.Response.Close();
    }
}
