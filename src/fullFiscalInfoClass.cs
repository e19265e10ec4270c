/*
 * Sends a signed GET_FISCAL_INFORMATION packet whose data is null and whose fiscalId is the one
 * passed in. The normalized packet is signed together with the timestamp, trace id and token
 * claims, and an envelope of time, packet and signature is POSTed to the sync path under
 * StaticVariable.url. It returns the raw response body, or the literal "error" on a WebException.
 * The object keeps no fields, so each call stands alone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace InvoiceOnline
{
    public class fullFiscalInfoClass
    {
        public string GetFullFiscalInof(string PrivateKey, string token, string fiscalId)
        {
            // A count of milliseconds since the Unix epoch, currently 13 digits. The one value
            // serves as the timestamp claim and header, the request trace id and the envelope
            // time, so all four always agree.
            string timestamp = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds().ToString();
            Dictionary<string, object> claims = new Dictionary<string, object>();
            string url = StaticVariable.url + "/api/tsp/sync/GET_FISCAL_INFORMATION";
            claims.Add("timestamp", timestamp);
            claims.Add("requestTraceId", timestamp);
            // Creating the request before the claims are complete does not affect signing, since
            // only NormalJson below reads the claims.
            HttpWebRequest httprequestGetFiscalInfo = (HttpWebRequest)WebRequest.Create(url);
            // The claim holds the bare token; only the HTTP header adds the "Bearer " prefix.
            claims.Add("Authorization", token);
           
                // The packet keeps its line breaks and indentation. The signature is computed over
                // NormalJson's output, while the envelope carries this raw text; fiscalId is
                // inserted between quotes as given.
                string plainData = "{\r\n" +
                                    "                                    \"uid\": null,\r\n" +
                                    "                                    \"packetType\": \"GET_FISCAL_INFORMATION\",\r\n" +
                                    "                                    \"retry\": false,\r\n" +
                                    "                                    \"data\": null,\r\n" +
                                    "                                    \"encryptionKeyId\": \"\",\r\n" +
                                    "                                    \"symmetricKey\": \"\",\r\n" +
                                    "                                    \"iv\": \"\",\r\n" +
                                    "                                    \"fiscalId\": \"" + fiscalId + "\",\r\n" +
                                    "                                    \"dataSignature\":\"\"\r\n" +
                                    "                                }";
                string normalizedPacket = CryptoUtils.NormalJson(plainData, claims);
                string sig = CryptoUtils.SignData(normalizedPacket, PrivateKey);
                httprequestGetFiscalInfo.Method = "POST";
                httprequestGetFiscalInfo.Headers["requestTraceId"] = timestamp;
                httprequestGetFiscalInfo.Headers["timestamp"] = timestamp;
                httprequestGetFiscalInfo.Headers["Authorization"] = "Bearer " + token;
                httprequestGetFiscalInfo.ContentType = "application/json";
                // The envelope's time is an unquoted number, and the packet is spliced in as a
                // JSON object rather than as a quoted string.
                string data = "{\r\n                " +
                            "\"time\": " + timestamp + ",\"packet\":" + plainData + ",\r\n            " +
                            "\"signature\": \"" + sig + "\"}";
                string res;
                try
                {
                    // The body is written before GetResponse, so the method, headers and content
                    // type must all be set above this line. Opening the stream connects, so a
                    // server that cannot be reached also ends in the catch below.
                    using (var streamWriter = new StreamWriter(httprequestGetFiscalInfo.GetRequestStream()))
                    {
                        streamWriter.Write(data);
                    }
                    HttpWebResponse httpResponseGetFiscalInfo = (HttpWebResponse)httprequestGetFiscalInfo.GetResponse();
                    res = "";
                    using (var streamReader = new StreamReader(httpResponseGetFiscalInfo.GetResponseStream()))
                    {
                        res = streamReader.ReadToEnd();
                    }
                }
                catch(WebException ex)
                {
                        // Any WebException, with or without a server reply, leaves the caller with
                        // only "error"; the using disposes the failed response.
                        using (WebResponse response = ex.Response)
                        {
                            string resp = "";
                            if (response != null)
                                using (Stream errorStream = response.GetResponseStream())
                                    resp = new StreamReader(errorStream).ReadToEnd();
                            res = "error";
                        }
                }

            return res;
        }
    }
}
