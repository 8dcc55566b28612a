// Stand-in for the studio's web servers that the game calls: the banner list (a CSV) and the banner
// and app images, served by file name from the data folder, and the reward-code check, which
// answers 1 for a code listed in data/codes.txt and 0 otherwise. Listens on 127.0.0.1 only.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

public static class StudioServer
{
    public static string DataFolder { get { return Path.Combine(AppContext.BaseDirectory, "studio-data"); } }

    /// <summary>Starts serving on 127.0.0.1:port; stop it by closing the listener.</summary>
    public static HttpListener Start(int port, string folder)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Task.Run(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                Answer(context, folder);
            }
        });
        return listener;
    }

    static void Answer(HttpListenerContext context, string folder)
    {
        HttpListenerResponse response = context.Response;
        string code = context.Request.QueryString["code"];
        byte[] body;
        if (code != null)
        {
            bool listed = File.ReadAllLines(Path.Combine(folder, "codes.txt")).Select(l => l.Trim()).Contains(code);
            body = Encoding.ASCII.GetBytes(listed ? "1" : "0");
        }
        else
        {
            string file = Path.Combine(folder, Path.GetFileName(context.Request.Url.AbsolutePath));
            if (File.Exists(file)) body = File.ReadAllBytes(file);
            else { response.StatusCode = 404; body = Encoding.ASCII.GetBytes("not found"); }
        }
        Console.WriteLine(response.StatusCode + " " + context.Request.Url.PathAndQuery);
        response.OutputStream.Write(body, 0, body.Length);
        response.Close();
    }

    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
        Start(port, DataFolder);
        Console.WriteLine("studio server stand-in on http://127.0.0.1:" + port + "/ (data: " + DataFolder + "); Ctrl+C ends it");
        System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
    }
}
