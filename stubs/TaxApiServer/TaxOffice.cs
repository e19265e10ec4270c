// Stand-in for the tax authority's API (taxpayer system): what it keeps and how it answers.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TaxCollectData.Library.Business;

namespace TaxApiServer
{
    /// <summary>
    /// The tax office behind the API: issues tokens, takes invoice packets (each gets a uid and a
    /// reference number and is judged on receipt), answers inquiries from what it took, and looks
    /// taxpayers up in economic-codes.json and fiscal-information.json. Requests are
    /// {"time", "packet" | "packets", "signature"} with timestamp and requestTraceId headers and,
    /// except for GET_TOKEN and GET_SERVER_INFORMATION, "Authorization: Bearer {issued token}".
    /// </summary>
    public class TaxOffice
    {
        private static readonly string[] OpenPacketTypes = { "GET_TOKEN", "GET_SERVER_INFORMATION" };

        private readonly object gate = new object();
        private readonly string dataFile;
        private readonly JArray economicCodes;
        private readonly JArray fiscalInformation;
        private readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        private readonly List<JObject> packets = new List<JObject>();

        public TaxOffice(string dataFolder, string dataFile)
        {
            economicCodes = JArray.Parse(File.ReadAllText(Path.Combine(dataFolder, "economic-codes.json")));
            fiscalInformation = JArray.Parse(File.ReadAllText(Path.Combine(dataFolder, "fiscal-information.json")));
            this.dataFile = dataFile;
            if (dataFile != null && File.Exists(dataFile))
            {
                JObject saved = JObject.Parse(File.ReadAllText(dataFile));
                foreach (JProperty token in ((JObject)saved["tokens"] ?? new JObject()).Properties())
                {
                    tokens[token.Name] = (string)token.Value;
                }
                packets.AddRange(((JArray)saved["packets"] ?? new JArray()).Cast<JObject>());
            }
        }

        /// <summary>
        /// Answers one request; path is what follows /req/api/.
        /// </summary>
        public Reply Handle(string path, NameValueCollection headers, JObject request)
        {
            if (string.IsNullOrEmpty(headers["timestamp"]) || string.IsNullOrEmpty(headers["requestTraceId"]))
            {
                return Reply.Error(400, "MISSING_HEADER", "The timestamp and requestTraceId headers are required.");
            }
            // Only the presence of a signature is checked, and its value is never verified against
            // any key. The tax authority's API rejects a request whose signature does not verify,
            // but here any non-empty string passes.
            if (string.IsNullOrEmpty((string)request["signature"]))
            {
                return Reply.Error(400, "MISSING_SIGNATURE", "The request carries no signature.");
            }
            lock (gate)
            {
                if (path == "tsp/async/normal-enqueue")
                {
                    return Authorized(headers) ? Enqueue(request["packets"] as JArray) : Unauthorized();
                }
                if (path.StartsWith("tsp/sync/", StringComparison.Ordinal))
                {
                    string packetType = path.Substring("tsp/sync/".Length);
                    var packet = request["packet"] as JObject;
                    if (packet == null || (string)packet["packetType"] != packetType)
                    {
                        return Reply.Error(400, "INVALID_PACKET", "The request needs a packet of type " + packetType + ".");
                    }
                    if (!OpenPacketTypes.Contains(packetType) && !Authorized(headers))
                    {
                        return Unauthorized();
                    }
                    return Sync(packetType, packet);
                }
                return Reply.Error(404, "NOT_FOUND", "No such path: /req/api/" + path);
            }
        }

        private bool Authorized(NameValueCollection headers)
        {
            string authorization = headers["Authorization"] ?? "";
            return authorization.StartsWith("Bearer ", StringComparison.Ordinal)
                && tokens.ContainsKey(authorization.Substring("Bearer ".Length).Trim());
        }

        private static Reply Unauthorized()
        {
            return Reply.Error(401, "UNAUTHORIZED", "A bearer token issued by GET_TOKEN is required.");
        }

        private Reply Sync(string packetType, JObject packet)
        {
            JToken data = packet["data"];
            JToken answer;
            switch (packetType)
            {
                case "GET_SERVER_INFORMATION":
                    answer = new JObject { ["serverTime"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };
                    break;
                case "GET_TOKEN":
                    string username = (string)data?["username"];
                    if (string.IsNullOrWhiteSpace(username))
                    {
                        return Reply.Error(400, "INVALID_PACKET", "GET_TOKEN needs data.username.");
                    }
                    string token = NewToken();
                    tokens[token] = username;
                    Save();
                    answer = new JObject { ["token"] = token };
                    break;
                case "INQUIRY_BY_UID":
                    answer = new JArray(((data as JArray) ?? new JArray())
                        .Select(item => (string)item["uid"])
                        .Select(uid => Inquiry(packets.FirstOrDefault(p => (string)p["uid"] == uid), null, uid)));
                    break;
                case "INQUIRY_BY_REFERENCE_NUMBER":
                    answer = new JArray(((data?["referenceNumber"] as JArray) ?? new JArray())
                        .Select(reference => (string)reference)
                        .Select(reference => Inquiry(packets.FirstOrDefault(p => (string)p["referenceNumber"] == reference), reference, null)));
                    break;
                case "INQUIRY_BY_TIME":
                    DateTime start;
                    if (!TryParseDay((string)data?["time"], out start))
                    {
                        return Reply.Error(400, "INVALID_TIME", "data.time must be a day such as 2024-05-01, 20240501 or 1403/02/12.");
                    }
                    long from = new DateTimeOffset(start).ToUnixTimeMilliseconds();
                    string fiscalId = (string)packet["fiscalId"];
                    answer = new JArray(packets
                        .Where(p => (long)p["receivedAt"] >= from)
                        .Where(p => string.IsNullOrEmpty(fiscalId) || string.Equals((string)p["fiscalId"], fiscalId, StringComparison.OrdinalIgnoreCase))
                        .Select(p => Inquiry(p, null, null)));
                    break;
                case "GET_FISCAL_INFORMATION":
                    answer = Find(fiscalInformation, "fiscalId", (string)packet["fiscalId"]);
                    break;
                case "GET_ECONOMIC_CODE_INFORMATION":
                    answer = Find(economicCodes, "economicCode", (string)data?["economicCode"]);
                    break;
                default:
                    return Reply.Error(404, "UNKNOWN_PACKET_TYPE", "No such packet type: " + packetType);
            }
            return new Reply(200, new JObject
            {
                ["signature"] = null,
                ["signatureKeyId"] = null,
                ["result"] = new JObject
                {
                    ["uid"] = packet["uid"],
                    ["packetType"] = packetType,
                    ["data"] = answer,
                    ["errorCode"] = null,
                    ["errorDetail"] = null
                }
            });
        }

        /// <summary>
        /// Takes each packet: gives it a reference number, judges it, keeps it, and says per
        /// packet what it gave and any error found.
        /// </summary>
        private Reply Enqueue(JArray sent)
        {
            if (sent == null || sent.Count == 0)
            {
                return Reply.Error(400, "INVALID_PACKET", "The request needs a non-empty packets array.");
            }
            var result = new JArray();
            foreach (JObject packet in sent.OfType<JObject>())
            {
                string uid = (string)packet["uid"];
                if (string.IsNullOrWhiteSpace(uid))
                {
                    uid = Guid.NewGuid().ToString();
                }
                var errors = new JArray();
                var warnings = new JArray();
                if (packets.Any(p => (string)p["uid"] == uid))
                {
                    errors.Add(Problem("DUPLICATE_UID", "این شناسه (uid) پیشتر فرستاده شده است: " + uid));
                }
                string taxId = Judge(packet, errors, warnings);
                var record = new JObject
                {
                    ["uid"] = uid,
                    ["referenceNumber"] = Guid.NewGuid().ToString(),
                    ["packetType"] = packet["packetType"],
                    ["fiscalId"] = packet["fiscalId"],
                    ["taxid"] = taxId,
                    ["status"] = errors.Count == 0 ? "Success" : "Failed",
                    ["data"] = new JObject { ["success"] = errors.Count == 0, ["error"] = errors, ["warning"] = warnings },
                    ["receivedAt"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                    ["packet"] = packet
                };
                packets.Add(record);
                result.Add(new JObject
                {
                    ["uid"] = uid,
                    ["packetType"] = packet["packetType"],
                    ["referenceNumber"] = record["referenceNumber"],
                    ["data"] = null,
                    ["errorCode"] = errors.Count == 0 ? null : errors[0]["code"],
                    ["errorDetail"] = errors.Count == 0 ? null : errors[0]["message"]
                });
            }
            Save();
            return new Reply(200, new JObject { ["signature"] = null, ["signatureKeyId"] = null, ["result"] = result });
        }

        /// <summary>
        /// Checks one invoice packet. Plain data (an invoice object) is checked in full; encrypted
        /// data (a string) is sealed with a key this office does not hold, so only its fields
        /// are checked and a warning says so. Returns the invoice's tax id, if it has one.
        /// </summary>
        private string Judge(JObject packet, JArray errors, JArray warnings)
        {
            foreach (string field in new[] { "packetType", "fiscalId", "dataSignature" })
            {
                if (string.IsNullOrWhiteSpace((string)packet[field]))
                {
                    errors.Add(Problem("MISSING_FIELD", "فیلد " + field + " بسته خالی است."));
                }
            }
            JToken data = packet["data"];
            if (data != null && data.Type == JTokenType.String)
            {
                foreach (string field in new[] { "symmetricKey", "iv", "encryptionKeyId" })
                {
                    if (string.IsNullOrWhiteSpace((string)packet[field]))
                    {
                        errors.Add(Problem("MISSING_FIELD", "فیلد " + field + " بسته رمزشده خالی است."));
                    }
                }
                warnings.Add(Problem("NOT_DECRYPTED", "محتوای رمزشده بررسی نشد."));
                return null;
            }
            var header = data?["header"] as JObject;
            var body = data?["body"] as JArray;
            if (header == null || body == null || body.Count == 0)
            {
                errors.Add(Problem("INVALID_INVOICE", "صورتحساب سرآیند و دست کم یک ردیف کالا لازم دارد."));
                return null;
            }
            string taxId = (string)header["taxid"];
            if (!TaxIdGenerator.IsValid(taxId, (string)packet["fiscalId"]))
            {
                errors.Add(Problem("INVALID_TAXID", "شماره منحصر به فرد مالیاتی نادرست است: " + taxId));
            }
            else if (packets.Any(p => (string)p["status"] == "Success" && string.Equals((string)p["taxid"], taxId, StringComparison.OrdinalIgnoreCase)))
            {
                errors.Add(Problem("DUPLICATE_TAXID", "صورتحسابی با این شماره منحصر به فرد مالیاتی پیشتر پذیرفته شده است: " + taxId));
            }
            if (header["indatim"] == null || string.IsNullOrWhiteSpace((string)header["inno"]))
            {
                errors.Add(Problem("INVALID_INVOICE", "تاریخ صدور (indatim) و سریال (inno) صورتحساب لازم است."));
            }
            int ins = (int?)header["ins"] ?? 0;
            if (ins < 1 || ins > 4)
            {
                errors.Add(Problem("INVALID_INVOICE", "موضوع صورتحساب (ins) باید ۱ تا ۴ باشد."));
            }
            return taxId;
        }

        private static JObject Problem(string code, string message)
        {
            return new JObject { ["code"] = code, ["message"] = message };
        }

        /// <summary>
        /// What an inquiry says about a kept packet, or NotFound for one never received.
        /// </summary>
        private static JObject Inquiry(JObject record, string referenceNumber, string uid)
        {
            if (record == null)
            {
                return new JObject
                {
                    ["referenceNumber"] = referenceNumber,
                    ["uid"] = uid,
                    ["status"] = "NotFound",
                    ["data"] = null,
                    ["packetType"] = null,
                    ["fiscalId"] = null
                };
            }
            return new JObject
            {
                ["referenceNumber"] = record["referenceNumber"],
                ["uid"] = record["uid"],
                ["status"] = record["status"],
                ["data"] = record["data"],
                ["packetType"] = record["packetType"],
                ["fiscalId"] = record["fiscalId"]
            };
        }

        private static JToken Find(JArray table, string key, string value)
        {
            return table.FirstOrDefault(row => !string.IsNullOrEmpty(value) && string.Equals((string)row[key], value.Trim(), StringComparison.OrdinalIgnoreCase))
                ?? JValue.CreateNull();
        }

        /// <summary>
        /// A day as yyyy-MM-dd, yyyyMMdd or yyyy/MM/dd; years before 1700 are Persian (e.g.
        /// 1403/02/12). The day starts at local midnight.
        /// </summary>
        private static bool TryParseDay(string text, out DateTime day)
        {
            day = DateTime.MinValue;
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }
            string digits = new string(text.Where(char.IsDigit).ToArray());
            if (digits.Length != 8)
            {
                return false;
            }
            int year = int.Parse(digits.Substring(0, 4), CultureInfo.InvariantCulture);
            int month = int.Parse(digits.Substring(4, 2), CultureInfo.InvariantCulture);
            int dayOfMonth = int.Parse(digits.Substring(6, 2), CultureInfo.InvariantCulture);
            try
            {
                day = year < 1700
                    ? new PersianCalendar().ToDateTime(year, month, dayOfMonth, 0, 0, 0, 0)
                    : new DateTime(year, month, dayOfMonth);
                day = DateTime.SpecifyKind(day, DateTimeKind.Local);
                return true;
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }
        }

        private static string NewToken()
        {
            byte[] bytes = new byte[32];
            using (var random = new RNGCryptoServiceProvider())
            {
                random.GetBytes(bytes);
            }
            return BitConverter.ToString(bytes).Replace("-", "").ToLowerInvariant();
        }

        /// <summary>
        /// Writes the tokens and packets to the data file, if one was given.
        /// </summary>
        private void Save()
        {
            if (dataFile == null)
            {
                return;
            }
            var saved = new JObject
            {
                ["tokens"] = JObject.FromObject(tokens),
                ["packets"] = new JArray(packets)
            };
            string temporary = dataFile + ".tmp";
            File.WriteAllText(temporary, saved.ToString(Formatting.Indented));
            if (File.Exists(dataFile))
            {
                File.Delete(dataFile);
            }
            File.Move(temporary, dataFile);
        }
    }
}
