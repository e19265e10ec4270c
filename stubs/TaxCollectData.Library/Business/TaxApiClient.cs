// Stand-in for TaxCollectData.Library (the tax authority's client library), written from the program's calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using TaxCollectData.Library.Dto;
using TaxCollectData.Library.Dto.Config;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Dto.Transfer;

namespace TaxCollectData.Library.Business
{
    /// <summary>
    /// The calls to the tax API. Every request is a signed packet posted as JSON: synchronous
    /// calls to "tsp/sync/{packetType}" as {"time","packet","signature"}, invoices to
    /// "tsp/async/normal-enqueue" as {"time","packets","signature"}. The signature covers the
    /// normal form of the packet(s) with the timestamp, requestTraceId and token claims, which
    /// also go as HTTP headers. The token from RequestToken is kept for the later calls.
    /// </summary>
    public class TaxApiClient
    {
        private static readonly JsonSerializer camelCase = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            NullValueHandling = NullValueHandling.Ignore
        });

        private readonly string clientId;
        private readonly SignatoryConfig transferSignatory;
        private readonly SignatoryConfig contentSignatory;
        private readonly string baseUrl;
        private string token;

        internal TaxApiClient(string clientId, SignatoryConfig transferSignatory, SignatoryConfig contentSignatory, string baseUrl)
        {
            this.clientId = clientId;
            this.transferSignatory = transferSignatory;
            this.contentSignatory = contentSignatory;
            this.baseUrl = baseUrl.EndsWith("/") ? baseUrl : baseUrl + "/";
        }

        /// <summary>
        /// The server's clock.
        /// </summary>
        public ServerInformationModel GetServerInformation()
        {
            JObject result = Sync("GET_SERVER_INFORMATION", null, false);
            return new ServerInformationModel { ServerTime = (long?)result.SelectToken("data.serverTime") ?? 0 };
        }

        /// <summary>
        /// Asks for a token for this client's fiscal id and keeps it for the later calls.
        /// </summary>
        public TokenModel RequestToken()
        {
            JObject result = Sync("GET_TOKEN", new JObject { ["username"] = clientId }, false);
            string issued = (string)result.SelectToken("data.token");
            if (string.IsNullOrEmpty(issued))
            {
                throw new InvalidOperationException("The tax API issued no token: " + result.ToString(Formatting.None));
            }
            token = issued;
            return new TokenModel { Token = issued };
        }

        /// <summary>
        /// Sends the invoices, one packet each, to the asynchronous queue. The reply gives each
        /// packet its uid and reference number, or the error that kept the server from taking it;
        /// InquiryByReferenceId tells the result. headers are added to the request and its
        /// signed claims.
        /// </summary>
        public HttpResponse<AsyncResponseModel> SendInvoices(List<InvoiceDto> invoices, Dictionary<string, string> headers = null)
        {
            var packets = new JArray();
            foreach (InvoiceDto invoice in invoices)
            {
                JObject data = JObject.FromObject(invoice, camelCase);
                data["payments"] = new JArray();
                packets.Add(new JObject
                {
                    ["uid"] = Guid.NewGuid().ToString(),
                    ["packetType"] = "INVOICE.V01",
                    ["retry"] = false,
                    ["data"] = data,
                    ["encryptionKeyId"] = null,
                    ["symmetricKey"] = null,
                    ["iv"] = null,
                    ["fiscalId"] = clientId,
                    ["dataSignature"] = PacketSigner.Sign(PacketSigner.NormalJson(data, null), contentSignatory)
                });
            }
            JObject reply = Post("tsp/async/normal-enqueue", "packets", packets, headers, true);
            var result = ((JArray)reply["result"] ?? new JArray())
                .Select(p => new PacketResponse
                {
                    Uid = (string)p["uid"],
                    PacketType = (string)p["packetType"],
                    ReferenceNumber = (string)p["referenceNumber"],
                    ErrorCode = (string)p["errorCode"],
                    ErrorDetail = (string)p["errorDetail"]
                })
                .ToList();
            return new HttpResponse<AsyncResponseModel>(new AsyncResponseModel { Result = result });
        }

        /// <summary>
        /// SendInvoices on a pool thread.
        /// </summary>
        public Task<HttpResponse<AsyncResponseModel>> SendInvoicesAsync(List<InvoiceDto> invoices, Dictionary<string, string> headers = null)
        {
            return Task.Run(() => SendInvoices(invoices, headers));
        }

        /// <summary>
        /// The processing result of each packet, in the order of the reference numbers asked.
        /// </summary>
        public List<InquiryResultModel> InquiryByReferenceId(List<string> referenceIds)
        {
            JObject result = Sync("INQUIRY_BY_REFERENCE_NUMBER", new JObject { ["referenceNumber"] = new JArray(referenceIds) }, true);
            return ((JArray)result["data"] ?? new JArray())
                .Select(item => new InquiryResultModel
                {
                    ReferenceNumber = (string)item["referenceNumber"],
                    Uid = (string)item["uid"],
                    Status = (string)item["status"],
                    Data = item["data"] == null || item["data"].Type == JTokenType.Null ? null : item["data"].ToString(Formatting.None)
                })
                .ToList();
        }

        /// <summary>
        /// The registry's entry for an economic code, or null when the registry does not know it.
        /// </summary>
        public EconomicCodeModel GetEconomicCodeInformation(string economicCode)
        {
            JObject result = Sync("GET_ECONOMIC_CODE_INFORMATION", new JObject { ["economicCode"] = economicCode }, true);
            JToken data = result["data"];
            if (data == null || data.Type == JTokenType.Null)
            {
                return null;
            }
            return data.ToObject<EconomicCodeModel>(camelCase);
        }

        /// <summary>
        /// Posts one synchronous packet and returns the "result" object of the reply.
        /// </summary>
        private JObject Sync(string packetType, JToken data, bool withToken)
        {
            var packet = new JObject
            {
                ["uid"] = null,
                ["packetType"] = packetType,
                ["retry"] = false,
                ["data"] = data,
                ["encryptionKeyId"] = "",
                ["symmetricKey"] = "",
                ["iv"] = "",
                ["fiscalId"] = clientId,
                ["dataSignature"] = ""
            };
            JObject reply = Post("tsp/sync/" + packetType, "packet", packet, null, withToken);
            return reply["result"] as JObject ?? new JObject();
        }

        /// <summary>
        /// Signs and posts {"time", name: content, "signature"}. With withToken it first gets a
        /// token if it has none, and asks for a fresh one once if the server refuses the old one.
        /// </summary>
        private JObject Post(string path, string name, JToken content, Dictionary<string, string> headers, bool withToken)
        {
            if (withToken && token == null)
            {
                RequestToken();
            }
            HttpStatusCode status;
            string reply = Send(path, name, content, headers, withToken, out status);
            if (withToken && status == HttpStatusCode.Unauthorized)
            {
                RequestToken();
                reply = Send(path, name, content, headers, withToken, out status);
            }
            if ((int)status >= 400)
            {
                throw new InvalidOperationException("The tax API refused " + path + ": " + (int)status + " " + reply);
            }
            return JObject.Parse(reply);
        }

        private string Send(string path, string name, JToken content, Dictionary<string, string> headers, bool withToken, out HttpStatusCode status)
        {
            string timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();
            var claims = new Dictionary<string, string>
            {
                ["timestamp"] = timestamp,
                ["requestTraceId"] = Guid.NewGuid().ToString()
            };
            if (withToken)
            {
                claims["Authorization"] = token;
            }
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    claims[header.Key] = header.Value;
                }
            }
            var body = new JObject
            {
                ["time"] = long.Parse(timestamp),
                [name] = content,
                ["signature"] = PacketSigner.Sign(PacketSigner.NormalJson(content, claims), transferSignatory)
            };

            var request = (HttpWebRequest)WebRequest.Create(baseUrl + path);
            request.Method = "POST";
            request.ContentType = "application/json";
            foreach (var claim in claims)
            {
                request.Headers[claim.Key] = claim.Key == "Authorization" ? "Bearer " + claim.Value : claim.Value;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body.ToString(Formatting.None));
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                status = response.StatusCode;
                return reader.ReadToEnd();
            }
        }
    }
}
