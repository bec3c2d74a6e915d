// Stand-in for the promotion server: serves each promotion's picture, link and status from the files N.png, N.link and N.status of a folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

public static class Program
{
    static readonly Dictionary<string, (string extension, string type)> routes = new Dictionary<string, (string, string)>
    {
        { "/unity-ads/api/getAdImg", (".png", "image/png") },
        { "/unity-ads/api/getAdPs", (".link", "text/plain; charset=utf-8") },
        { "/unity-ads/api/getAdStatus", (".status", "text/plain; charset=utf-8") },
    };

    /// <summary>PromoServer FOLDER PORT: serves on 127.0.0.1:PORT until stopped.</summary>
    public static int Main(string[] args)
    {
        if (args.Length != 2 || !Directory.Exists(args[0]) || !int.TryParse(args[1], out int port))
        {
            Console.Error.WriteLine("usage: PromoServer FOLDER PORT");
            return 2;
        }
        string folder = Path.GetFullPath(args[0]);
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("serving " + folder + " on 127.0.0.1:" + port);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            try
            {
                Answer(context, folder);
            }
            catch (Exception e) when (e is HttpListenerException || e is IOException)
            {
                // The client went away; serve the next one.
            }
        }
    }

    /// <summary>
    /// 200 with the file's bytes, or 404 where the path, the id or the file is not there; each
    /// request is printed with its status.
    /// </summary>
    static void Answer(HttpListenerContext context, string folder)
    {
        HttpListenerRequest request = context.Request;
        HttpListenerResponse response = context.Response;
        string id = request.QueryString["id"];
        string file = null, type = null;
        if (request.HttpMethod == "GET" && routes.TryGetValue(request.Url.AbsolutePath, out var route) && int.TryParse(id, out int n) && n >= 0)
        {
            file = Path.Combine(folder, n + route.extension);
            type = route.type;
        }
        if (file != null && File.Exists(file))
        {
            byte[] body = File.ReadAllBytes(file);
            response.StatusCode = 200;
            response.ContentType = type;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }
        else response.StatusCode = 404;
        Console.WriteLine(request.HttpMethod + " " + request.Url.PathAndQuery + " " + response.StatusCode);
        response.Close();
    }
}
