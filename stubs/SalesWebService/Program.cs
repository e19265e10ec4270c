// Stand-in for the sales web service that FrmMain's transfer from web service reads
// (backgroundWorker_DoWork / InsertListJson). It answers
//   GET http://HOST:8000/api/?from=1404/9/1&to=1404/9/10            the "benzin" sales
//   GET http://HOST:9000/api/?cat=laun|lab|fur|clean&from=..&to=..  the other categories
// with a JSON array of the records of that category whose Persian date lies in [from, to]
// (inclusive; dates compared as numbers, so "1404/9/1" and "1404/09/01" are the same day).
// The records come from a JSON data file, read anew on every request:
//   { "benzin": [ { "time": .., "date": "1404/09/05 ..", "customer": .., "reqId": ..,
//                   "volume": .., "fee": .., "total pay": .. }, ... ], "laun": [ ... ], ... }
// Every record is sent with exactly these 7 keys in this order, because InsertListJson
// flattens the answer and takes each run of 7 values as one record, matching keys by substring.
//
// Usage: mono SalesWebService.exe <data.json> [host]     (host defaults to 127.0.0.1)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SalesWebService
{
    internal static class Program
    {
        private const int BenzinPort = 8000;
        private const int ServicesPort = 9000;

        /// <summary>The keys InsertListJson reads, in the order each record is sent.</summary>
        private static readonly string[] RecordKeys = { "time", "date", "customer", "reqId", "volume", "fee", "total pay" };

        private static readonly string[] ServiceCategories = { "laun", "lab", "fur", "clean" };

        private static readonly Regex PersianDate = new Regex(@"^\s*(\d{4})[/-](\d{1,2})[/-](\d{1,2})");

        private static string dataFile;

        private static int Main(string[] args)
        {
            if (args.Length < 1 || args.Length > 2)
            {
                Console.Error.WriteLine("usage: SalesWebService.exe <data.json> [host]");
                return 2;
            }
            dataFile = Path.GetFullPath(args[0]);
            string host = args.Length > 1 ? args[1] : "127.0.0.1";
            if (!File.Exists(dataFile))
            {
                Console.Error.WriteLine("data file not found: " + dataFile);
                return 2;
            }

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://" + host + ":" + BenzinPort + "/");
            listener.Prefixes.Add("http://" + host + ":" + ServicesPort + "/");
            listener.Start();
            Console.WriteLine("listening");
            Console.Out.Flush();

            while (listener.IsListening)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("error: " + ex);
                    try
                    {
                        Send(context.Response, 500, "text/plain", ex.Message);
                    }
                    catch (Exception)
                    {
                        // The client went away; nothing more to tell it.
                    }
                }
            }
            return 0;
        }

        private static void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            Console.Error.WriteLine(request.HttpMethod + " " + request.Url);
            if (request.HttpMethod != "GET")
            {
                Send(context.Response, 405, "text/plain", "only GET is served");
                return;
            }
            if (request.Url.AbsolutePath.TrimEnd('/') != "/api")
            {
                Send(context.Response, 404, "text/plain", "not found: " + request.Url.AbsolutePath);
                return;
            }

            Dictionary<string, string> query = ParseQuery(request.Url.Query);
            string category;
            if (request.Url.Port == BenzinPort)
            {
                category = "benzin";
            }
            else
            {
                query.TryGetValue("cat", out category);
                if (Array.IndexOf(ServiceCategories, category) < 0)
                {
                    Send(context.Response, 400, "text/plain", "cat must be one of " + string.Join(", ", ServiceCategories));
                    return;
                }
            }

            int from, to;
            string fromText, toText;
            query.TryGetValue("from", out fromText);
            query.TryGetValue("to", out toText);
            if (!TryDateNumber(fromText, out from) || !TryDateNumber(toText, out to))
            {
                Send(context.Response, 400, "text/plain", "from and to must be Persian dates like 1404/9/1");
                return;
            }

            JArray answer = new JArray();
            foreach (JObject record in Records(category))
            {
                int day;
                if (!TryDateNumber((string)record["date"], out day))
                {
                    throw new InvalidDataException("a " + category + " record has no Persian date: " + record.ToString(Formatting.None));
                }
                if (day >= from && day <= to)
                {
                    answer.Add(record);
                }
            }
            Send(context.Response, 200, "application/json; charset=utf-8", answer.ToString(Formatting.None));
        }

        /// <summary>
        /// The records of one category from the data file, each rebuilt with exactly the 7 keys
        /// in order. A missing category gives no records; a record lacking a key is an error.
        /// </summary>
        private static IEnumerable<JObject> Records(string category)
        {
            JObject data = JObject.Parse(File.ReadAllText(dataFile, Encoding.UTF8));
            JArray records = data[category] as JArray;
            if (records == null)
            {
                yield break;
            }
            int index = 0;
            foreach (JToken token in records)
            {
                JObject source = token as JObject;
                if (source == null)
                {
                    throw new InvalidDataException(category + " record " + index + " is not an object");
                }
                JObject record = new JObject();
                foreach (string key in RecordKeys)
                {
                    JToken value = source[key];
                    if (value == null)
                    {
                        throw new InvalidDataException(category + " record " + index + " lacks the key \"" + key + "\"");
                    }
                    record.Add(key, value.DeepClone());
                }
                index++;
                yield return record;
            }
        }

        /// <summary>
        /// Reads "yyyy/M/d" or "yyyy/MM/dd" (anything after the date is ignored) as the number
        /// yyyyMMdd, so dates compare as numbers whatever their zero padding.
        /// </summary>
        private static bool TryDateNumber(string text, out int number)
        {
            number = 0;
            Match match = text == null ? Match.Empty : PersianDate.Match(text);
            if (!match.Success)
            {
                return false;
            }
            int year = int.Parse(match.Groups[1].Value);
            int month = int.Parse(match.Groups[2].Value);
            int day = int.Parse(match.Groups[3].Value);
            if (month < 1 || month > 12 || day < 1 || day > 31)
            {
                return false;
            }
            number = year * 10000 + month * 100 + day;
            return true;
        }

        private static Dictionary<string, string> ParseQuery(string query)
        {
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.Ordinal);
            foreach (string pair in query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = pair.IndexOf('=');
                string name = equals < 0 ? pair : pair.Substring(0, equals);
                string value = equals < 0 ? "" : pair.Substring(equals + 1);
                values[Uri.UnescapeDataString(name.Replace('+', ' '))] = Uri.UnescapeDataString(value.Replace('+', ' '));
            }
            return values;
        }

        private static void Send(HttpListenerResponse response, int status, string contentType, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.OutputStream.Close();
        }
    }
}
