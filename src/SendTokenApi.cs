using System;
using System.IO;
using System.Net;
using Newtonsoft.Json.Linq;

namespace InvoiceOnline
{
    /// <summary>
    /// Asks the tax API for a token with a signed GET_TOKEN packet.
    /// </summary>
    public class SendTokenApi
    {
        /// <summary>
        /// Posts body (the signed packet) with timestamp as both the timestamp and the
        /// requestTraceId header, and returns the token from the reply, or "error" when the
        /// server refuses or cannot be reached.
        /// </summary>
        public string SendTokenApiFunc(string timestamp, string body)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(StaticVariable.url + "/api/tsp/sync/GET_TOKEN");
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Headers["timestamp"] = timestamp;
            request.Headers["requestTraceId"] = timestamp;
            try
            {
                using (var writer = new StreamWriter(request.GetRequestStream()))
                {
                    writer.Write(body);
                }
                string reply;
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    reply = reader.ReadToEnd();
                }
                string token = (string)JObject.Parse(reply).SelectToken("result.data.token");
                return string.IsNullOrEmpty(token) ? "error" : token;
            }
            catch (WebException)
            {
                return "error";
            }
        }
    }
}
