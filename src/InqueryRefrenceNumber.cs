/*
 * Looks up one reference number with a signed INQUIRY_BY_REFERENCE_NUMBER request and returns the
 * response body as a string. The number is sent as the single element of data.referenceNumber, and
 * the packet's fiscalId is left empty. Signing and building the envelope follow the same steps as
 * the other inquiry classes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace InvoiceOnline
{
    class InqueryRefrenceNumber
    {

        public string GetInqueryRefrenceNumber(string PrivateKey, string token, string refnumber)
        {
            // One millisecond timestamp feeds the claims, both headers and the envelope time.
            string timestamp = new DateTimeOffset(DateTime.UtcNow).ToUnixTimeMilliseconds().ToString();
            Dictionary<string, object> claims = new Dictionary<string, object>();
            string url = StaticVariable.url + "/api/tsp/sync/INQUIRY_BY_REFERENCE_NUMBER";
            claims.Add("timestamp", timestamp);
            claims.Add("requestTraceId", timestamp);
            claims.Add("Authorization", token);
            string plainData = "{\"uid\": null,\"packetType\": \"INQUIRY_BY_REFERENCE_NUMBER\",\"retry\": false,\"data\":{\"referenceNumber\": [\"" + refnumber + "\"]\r\n                        },\"encryptionKeyId\": \"\",\"symmetricKey\": \"\",\"iv\": \"\",\"fiscalId\": \"\",\"dataSignature\":\"\"}";
            string normalizedPacket = CryptoUtils.NormalJson(plainData, claims);
            string sig = CryptoUtils.SignData(normalizedPacket, PrivateKey);
            string data = "{\r\n                " +
                          "\"time\": " + timestamp + ",\"packet\":" + plainData + ",\r\n            " +
                          "\"signature\": \"" + sig + "\"}";
            HttpWebRequest httprequestGetInquiry = (HttpWebRequest)WebRequest.Create(url);
            httprequestGetInquiry.Method = "POST";
            httprequestGetInquiry.Headers["requestTraceId"] = timestamp;
            httprequestGetInquiry.Headers["timestamp"] = timestamp;
            httprequestGetInquiry.Headers["Authorization"] = "Bearer " + token;
            httprequestGetInquiry.ContentType = "application/json";
            // With no try/catch here, a failed connection or a non-success status throws a
            // WebException out of this method instead of returning an error string.
            using (var streamWriter = new StreamWriter(httprequestGetInquiry.GetRequestStream()))
            {
                streamWriter.Write(data);
            }
            HttpWebResponse httpResponseGetInquiry = (HttpWebResponse)httprequestGetInquiry.GetResponse();
            string res = "";
            using (var streamReader = new StreamReader(httpResponseGetInquiry.GetResponseStream()))
            {
                res = streamReader.ReadToEnd();
            }
            // Reached only on success; the returned text is the unparsed response body.
            return res;
        }
    }
}
