/*
 * Sends a signed INQUIRY_BY_UID request for one uid and returns the service's raw response text,
 * or "error" when the call throws a WebException. The packet's data is a one-element array that
 * pairs the uid with a fixed fiscalId literal, while the packet-level fiscalId stays empty.
 * Signing uses the NormalJson form of the packet plus the timestamp, trace id and token claims,
 * and the envelope then carries the unaltered packet text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace InvoiceOnline
{
    class InqueryByUid
    {

        public string GetInqueryUid(string PrivateKey, string token, string uid)
        {
            string timestamp = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds().ToString();
            Dictionary<string, object> claims = new Dictionary<string, object>();
            string url = StaticVariable.url + "/api/tsp/sync/INQUIRY_BY_UID";
            claims.Add("timestamp", timestamp);
            claims.Add("requestTraceId", timestamp);
            // The claim uses the token as passed in; the Authorization header below prepends
            // "Bearer ".
            claims.Add("Authorization", token);
            // uid is placed inside quotes without escaping, so it must not itself contain a double
            // quote if the JSON is to stay valid.
            string plainData = "{\"uid\": null,\"packetType\": \"INQUIRY_BY_UID\",\"retry\": false,\"data\":[{\"uid\":\"" + uid + "\",\"fiscalId\": \"YOUR_FISCAL_ID\"}\r\n    ],\"encryptionKeyId\": \"\",\"symmetricKey\": \"\",\"iv\": \"\",\"fiscalId\": \"\",\"dataSignature\":\"\"}";
            string normalizedPacket = CryptoUtils.NormalJson(plainData, claims);
            string sig = CryptoUtils.SignData(normalizedPacket, PrivateKey);
            // The signature covers the normalized packet, so the packet placed here must be the
            // same plainData that was signed.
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
            catch(WebException ex)
            {
                // ex.Response is null when no server reply arrived; in either case the method
                // returns lowercase "error".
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
