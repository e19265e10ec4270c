// Stand-in for the tax authority's API (taxpayer system): an HTTP server for the SDK stand-in and the program's own calls.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TaxApiServer
{
    /// <summary>
    /// Listens on http://127.0.0.1:PORT/ (PORT from the first argument, 5080 if none) and serves
    /// the tax API under /req/api/. A second argument names a JSON file that keeps the tokens and
    /// packets across restarts. Prints "listening ..." once it accepts requests.
    /// </summary>
    public static class Program
    {
        private const string ApiRoot = "/req/api/";

        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            string dataFile = args.Length > 1 ? Path.GetFullPath(args[1]) : null;
            var office = new TaxOffice(AppDomain.CurrentDomain.BaseDirectory, dataFile);

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            try
            {
                listener.Start();
            }
            catch (Exception ex) when (ex is HttpListenerException || ex is System.Net.Sockets.SocketException)
            {
                Console.Error.WriteLine("cannot listen on port " + port + ": " + ex.Message);
                return 1;
            }
            Console.WriteLine("listening on http://127.0.0.1:" + port + ApiRoot);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(office, context));
            }
        }

        private static void Serve(TaxOffice office, HttpListenerContext context)
        {
            Reply reply;
            string path = context.Request.Url.AbsolutePath;
            try
            {
                if (!path.StartsWith(ApiRoot, StringComparison.Ordinal))
                {
                    reply = Reply.Error(404, "NOT_FOUND", "No such path: " + path);
                }
                else if (context.Request.HttpMethod != "POST")
                {
                    reply = Reply.Error(405, "METHOD_NOT_ALLOWED", "Only POST is served.");
                }
                else
                {
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        body = reader.ReadToEnd();
                    }
                    JObject request = null;
                    try
                    {
                        request = JObject.Parse(body);
                    }
                    catch (JsonException)
                    {
                    }
                    reply = request == null
                        ? Reply.Error(400, "INVALID_JSON", "The body is not a JSON object.")
                        : office.Handle(path.Substring(ApiRoot.Length), context.Request.Headers, request);
                }
            }
            catch (Exception ex)
            {
                reply = Reply.Error(500, "INTERNAL_ERROR", ex.Message);
            }

            Console.WriteLine(context.Request.HttpMethod + " " + path + " -> " + reply.Status);
            byte[] bytes = Encoding.UTF8.GetBytes(reply.Body.ToString(Formatting.None));
            context.Response.StatusCode = reply.Status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    /// <summary>
    /// An HTTP status and the JSON body that goes with it.
    /// </summary>
    public class Reply
    {
        public Reply(int status, JObject body)
        {
            Status = status;
            Body = body;
        }

        public int Status { get; }
        public JObject Body { get; }

        public static Reply Error(int status, string code, string message)
        {
            return new Reply(status, new JObject
            {
                ["errors"] = new JArray(new JObject { ["code"] = code, ["message"] = message })
            });
        }
    }
}
