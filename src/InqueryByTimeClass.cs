/*
 * Sends a signed INQUIRY_BY_TIME request built around startDay and fiscalId and returns the
 * service's reply. The normalized packet is signed together with the timestamp, trace id and token
 * claims. The packet, the time and the signature are then wrapped in one JSON envelope and POSTed
 * under StaticVariable.url. The caller gets the raw response body, or the literal "Error" when the
 * call throws a WebException. The class keeps no fields, so every call is independent.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using TaxCollectData.Library;

namespace InvoiceOnline
{
    class InqueryByTimeClass
    {
        /// <summary>
        /// The parameters come in the order token, then PrivateKey, which is the reverse of the
        /// other inquiry methods; both are strings, so swapped arguments still compile.
        /// </summary>
        public string GetInqueryByTime(string token, string PrivateKey, string startDay, string fiscalId)
        {
            // Milliseconds since the Unix epoch, reused as the requestTraceId, both headers and
            // the envelope time; two calls in the same millisecond share a trace id.
            string timestamp = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds().ToString();

            Dictionary<string, object> claims = new Dictionary<string, object>();
            string url = StaticVariable.url + "/api/tsp/sync/INQUIRY_BY_TIME";
            claims.Add("timestamp", timestamp);
            claims.Add("requestTraceId", timestamp);
            // The claim holds the bare token, while the Authorization header below adds the
            // "Bearer " prefix.
            claims.Add("Authorization", token);
            // startDay and fiscalId are inserted between quotes exactly as given, with no
            // escaping.
            string plainData = "{\"uid\": null," +
                "\"packetType\": \"INQUIRY_BY_TIME\"," +
                "\"retry\": false,\"data\":" +
                "{\"time\": \"" + startDay + "\"\r\n                            }," +
                "\"encryptionKeyId\": \"\",\"symmetricKey\": \"\",\"iv\": \"\",\"fiscalId\": \"" + fiscalId + "\",\"dataSignature\":\"\"}";
            string normalizedPacket = CryptoUtils.NormalJson(plainData, claims);
            string sig = CryptoUtils.SignData(normalizedPacket, PrivateKey);
            // plainData is spliced in verbatim as an object, so the packet that is sent is the
            // same text that was normalized and signed.
            string data = "{\r\n                " +
                         "\"time\": " + timestamp + ",\"packet\":" + plainData + ",\r\n            " +
                         "\"signature\": \"" + sig + "\"}";
            
            
            HttpWebRequest httprequestGetInquiry = (HttpWebRequest)WebRequest.Create(url);
            
            httprequestGetInquiry.Method = "POST";
            httprequestGetInquiry.Headers["requestTraceId"] = timestamp;
            httprequestGetInquiry.Headers["timestamp"] = timestamp;
            httprequestGetInquiry.Headers["Authorization"] = "Bearer " + token;
            httprequestGetInquiry.ContentType = "application/json";
            string res;
            try
            {
                using (var streamWriter = new StreamWriter(httprequestGetInquiry.GetRequestStream()))
                {
                    streamWriter.Write(data);
                }
                HttpWebResponse httpResponseGetInquiry = (HttpWebResponse)httprequestGetInquiry.GetResponse();
                 res = "";
                using (var streamReader = new StreamReader(httpResponseGetInquiry.GetResponseStream()))
                {
                     res = streamReader.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                // Reached both for failing HTTP statuses and for failed connections; the caller
                // gets only "Error", with a capital E, and the using disposes the failed response.
                using (WebResponse response = ex.Response)
                {
                    string resp = "";
                    if (response != null)
                        using (Stream errorStream = response.GetResponseStream())
                            resp = new StreamReader(errorStream).ReadToEnd();
                    res = "Error";
                }
            }

            return res;
        }



      
    }
}
