using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using TaxCollectData.Library.Business;
using TaxCollectData.Library.Dto.Config;
using TaxCollectData.Library.Dto.Content;
using TaxCollectData.Library.Dto.Properties;
using TaxCollectData.Library.Dto.Transfer;
using TaxCollectData.Library.Enums;
using Xunit;

namespace InvoiceOnline.Tests
{
    /// <summary>
    /// The tax API as the program uses it: the client library stand-in and the program's own
    /// signed calls, against the tax API stand-in on 127.0.0.1:5080.
    /// </summary>
    public class TaxApiTests : IClassFixture<TaxApiServerFixture>
    {
        // Public half of the tspprivatekey test key in App.config.
        private const string TspPublicKey = "<RSAKeyValue><Modulus>nAGPn6zGUq9jgfbqfMFM9Lj86b/rGU0cvMxVnibf8u5Ys7VgCsq4IlfJkLK6Dz/BZ4/JgkyVZj3iGXYvMdOLRgAUAr2fy6hsVqKNaBU/lDB6LMoR+Fox5l/ttHAnSdKLqGD38wPZIc7D/RdKirNzEJfWUE16+Iq33s3ayD2Bjv21QXvOPlGIsn0Lw8MCf1ZcuxFqs3mO7tEFS88qFpLizPAJNltzxzwotDPPJWLS3kOZTRUOvNLz6T0ifvvvNfWLE2vZH+fNXTNCB7pMU3D/lzaXP2nbNE436Vpltz15l6/7Bd+RWMKLsEJv+iYukDuC/qr4ix/D8lTqql7jwwG7Xw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        /// <summary>
        /// Every call of Invoice shares this instance, so each draw takes a lock, because Random is
        /// not safe for concurrent use.
        /// </summary>
        private static readonly Random random = new Random();

        /// <summary>
        /// The library set up as the management forms do it: Init, server information, token.
        /// </summary>
        private static TaxApiClient Library()
        {
            // The key is trimmed before it is given to SignatoryConfig, and ClientType.SELF_TSP is
            // the client type used. The server information and token calls that follow use the
            // TaxApiClient that Init makes available.
            TaxApiService.Instance.Init(StaticVariable.fiscalid, new SignatoryConfig(StaticVariable.privatekey.Trim(), null),
                new NormalProperties(ClientType.SELF_TSP, ""), StaticVariable.TaxApiUrl, null, null);
            TaxApiClient api = TaxApiService.Instance.TaxApis;
            api.GetServerInformation();
            api.RequestToken();
            return api;
        }

        /// <summary>
        /// A one-line original invoice with a fresh tax id.
        /// </summary>
        private static List<InvoiceDto> Invoice()
        {
            // The same moment feeds both the tax id and Indatim, so the header's date and its tax
            // id agree.
            DateTime issued = DateTime.Now;
            long serial;
            lock (random)
            {
                // Next's upper bound is exclusive, so the serial is between 1 and int.MaxValue -
                // 1. It becomes Inno and also feeds GenerateTaxId, which gives each run a fresh
                // tax id.
                serial = random.Next(1, int.MaxValue);
            }
            // The header totals repeat the single line: Tprdis 200000, Tadis 200000, Tvam 20000,
            // and Tbill = Cap = 220000.
            var header = new InvoiceHeaderDto
            {
                Taxid = TaxApiService.Instance.TaxIdGenerator.GenerateTaxId(StaticVariable.fiscalid, serial, issued),
                Indatim = new DateTimeOffset(issued).ToUnixTimeMilliseconds(),
                Inno = serial.ToString(),
                Inty = 1,
                Inp = 1,
                Ins = 1,
                Tob = 2,
                Tins = StaticVariable.taxpayeid,
                Tinb = "14000000000",
                Tprdis = 200000,
                Tdis = 0,
                Tadis = 200000,
                Tvam = 20000,
                Tbill = 220000,
                Setm = 1,
                Cap = 220000,
                Tvop = 0
            };
            // The amounts agree with each other: Am 2 × Fee 100000 = Prdis 200000, Dis 0 leaves
            // Adis 200000, Vra 10 percent gives Vam 20000, and Adis + Vam gives Tsstam 220000.
            var line = new InvoiceBodyDto { Sstid = "2710000000001", Sstt = "کالا", Am = 2, Mu = "1", Fee = 100000, Prdis = 200000, Dis = 0, Adis = 200000, Vra = 10, Vam = 20000, Tsstam = 220000 };
            return new List<InvoiceDto> { new InvoiceDto { Header = header, Body = new List<InvoiceBodyDto> { line } } };
        }

        /// <summary>
        /// A token through the program's own GET_TOKEN call, signed as the forms sign it.
        /// </summary>
        private static string ProgramToken()
        {
            // One millisecond timestamp serves as the timestamp claim, the requestTraceId claim
            // and the time argument of SendTokenApiFunc.
            string now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();
            var claims = new Dictionary<string, object> { { "timestamp", now }, { "requestTraceId", now } };
            // The fiscal id is pasted into the JSON as raw text, so a quote or backslash in it
            // would break the packet.
            string packet = "{\"uid\": null,\"packetType\": \"GET_TOKEN\",\"retry\": false,\"data\":{\"username\": \"" + StaticVariable.fiscalid
                + "\"},\"encryptionKeyId\": \"\",\"symmetricKey\": \"\",\"iv\": \"\",\"fiscalId\": \"\",\"dataSignature\":\"\"}";
            // The signature covers NormalJson of the packet and the claims. The packet is then
            // sent unchanged inside the body, together with that signature.
            string signature = CryptoUtils.SignData(CryptoUtils.NormalJson(packet, claims), StaticVariable.tspprivatekey);
            return new SendTokenApi().SendTokenApiFunc(now, "{\"packet\":" + packet + ",\"signature\": \"" + signature + "\"}");
        }

        /// <summary>
        /// The first inquiry entry of a raw reply of the program's inquiry classes.
        /// </summary>
        private static JToken FirstEntry(string reply)
        {
            // A reply without result or data, or with an empty data array, throws here instead of
            // failing an assertion.
            return JObject.Parse(reply)["result"]["data"][0];
        }

        [Fact]
        public void InvoiceSentThroughTheLibraryGetsUidAndReferenceThatTheInquiriesReport()
        {
            TaxApiClient api = Library();

            // Single requires exactly one packet response for the one invoice that was sent.
            PacketResponse packet = api.SendInvoices(Invoice(), null).Body.Result.Single();

            Assert.False(string.IsNullOrEmpty(packet.Uid));
            Assert.False(string.IsNullOrEmpty(packet.ReferenceNumber));
            // The packet's text is the failure message, so a failing run shows the error the
            // server returned.
            Assert.True(string.IsNullOrEmpty(packet.ErrorCode), packet.ToString());
            InquiryResultModel inquiry = api.InquiryByReferenceId(new List<string> { packet.ReferenceNumber }).Single();
            Assert.Equal("Success", inquiry.Status);
            Assert.Contains("\"success\":true", inquiry.Data);

            // The token comes from the program's own path rather than from the library. The loop
            // below then checks that both inquiry routes report the same uid and reference number
            // the send returned.
            string token = ProgramToken();
            JToken byUid = FirstEntry(new InqueryByUid().GetInqueryUid(StaticVariable.privatekey, token, packet.Uid));
            JToken byReference = FirstEntry(new InqueryRefrenceNumber().GetInqueryRefrenceNumber(StaticVariable.privatekey, token, packet.ReferenceNumber));
            foreach (JToken entry in new[] { byUid, byReference })
            {
                Assert.Equal(packet.Uid, (string)entry["uid"]);
                Assert.Equal(packet.ReferenceNumber, (string)entry["referenceNumber"]);
                Assert.Equal("Success", (string)entry["status"]);
                Assert.True((bool)entry["data"]["success"]);
            }
        }

        [Fact]
        public void RequestWithoutAnIssuedTokenIsRefused()
        {
            string now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();

            // An empty packet list with a placeholder signature is enough, because the token is
            // checked first. sendInvoiceApiFunc reports the refusal as a string starting
            // "error*401", while the inquiry class below throws a WebException.
            string sent = new SendInvoiceApi2().sendInvoiceApiFunc("{\"time\": 1,\"packets\":[],\"signature\": \"x\"}", now, "not-issued", now);
            var refused = Assert.Throws<WebException>(() => new InqueryRefrenceNumber().GetInqueryRefrenceNumber(StaticVariable.privatekey, "not-issued", "1"));

            Assert.StartsWith("error*401", sent);
            // The status is read by casting the exception's Response to HttpWebResponse.
            Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)refused.Response).StatusCode);
        }

        [Fact]
        public void SignDataGivesASignatureTheMatchingPublicKeyVerifies()
        {
            // The text that gets signed is NormalJson's output, and the check below must verify
            // against exactly that text.
            string text = CryptoUtils.NormalJson("{\"packetType\":\"GET_TOKEN\",\"data\":{\"username\":\"A11B2C\"}}", new Dictionary<string, object> { { "timestamp", "1" } });

            byte[] signature = Convert.FromBase64String(CryptoUtils.SignData(text, StaticVariable.tspprivatekey));

            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(TspPublicKey);
                // Verification uses SHA-256 with PKCS#1 padding, so SignData is expected to use
                // the same scheme.
                Assert.True(rsa.VerifyData(Encoding.UTF8.GetBytes(text), signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
                // Appending one character must make verification fail, which shows that the
                // signature is tied to the exact bytes.
                Assert.False(rsa.VerifyData(Encoding.UTF8.GetBytes(text + "#"), signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
            }
        }

        /// <summary>
        /// Each row gives a digit string and the check digit that generateVerhoeff must return for
        /// it.
        /// </summary>
        [Theory]
        [InlineData("236", "3")]
        [InlineData("12345", "1")]
        [InlineData("142857", "0")]
        [InlineData("6000", "9")]
        public void VerhoeffGivesTheKnownCheckDigits(string digits, string check)
        {
            Assert.Equal(check, new Verhoeff().generateVerhoeff(digits));
        }

        [Fact]
        public void ReplyWithATimestampInMillisecondsIsRead()
        {
            // The timestamp 1700000000000 is larger than int.MaxValue, so it is read back only if
            // the timestamp field holds a long.
            var reply = Newtonsoft.Json.JsonConvert.DeserializeObject<InvoiceResponse>("{\"signature\":null,\"signatureKeyId\":null,\"timestamp\":1700000000000," +
                "\"result\":[{\"uid\":\"u1\",\"referenceNumber\":\"r1\",\"errorCode\":null,\"errorDetail\":null}]}");

            Assert.Equal(1700000000000L, reply.timestamp);
            Assert.Equal("r1", reply.result.Single().referenceNumber);
        }

        [Fact]
        public void CallsToAServerThatCannotBeReachedAnswerError()
        {
            // StaticVariable.url is static and shared with other calls, so it is saved and
            // restored in finally even when an assertion fails.
            string url = StaticVariable.url;
            try
            {
                // Nothing is expected to listen on this loopback port, so every request fails to
                // connect.
                StaticVariable.url = "http://127.0.0.1:9/req";

                Assert.Equal("error", new fullFiscalInfoClass().GetFullFiscalInof(StaticVariable.tspprivatekey, "t", StaticVariable.fiscalid));
                Assert.Equal("error", new InqueryByUid().GetInqueryUid(StaticVariable.tspprivatekey, "t", "u1"));
                // This class answers "Error" with a capital letter, unlike the others. It also
                // takes the token before the key, which is the reverse argument order.
                Assert.Equal("Error", new InqueryByTimeClass().GetInqueryByTime("t", StaticVariable.tspprivatekey, "2024-05-01", StaticVariable.fiscalid));
            }
            finally
            {
                StaticVariable.url = url;
            }
        }
    }

    /// <summary>
    /// Makes sure the tax API stand-in runs on 127.0.0.1:5080: uses the one already running (as
    /// .ci/run starts it), or starts stubs/TaxApiServer under mono and stops it afterwards.
    /// </summary>
    public class TaxApiServerFixture : IDisposable
    {
        private const int Port = 5080;
        /// <summary>
        /// This stays null when a server was already reachable. Dispose then leaves that server
        /// running.
        /// </summary>
        private readonly Process server;

        public TaxApiServerFixture()
        {
            if (Reachable())
            {
                return;
            }
            // The exe path is built from the repository root, found by walking up from the test
            // assembly.
            string exe = Path.Combine(RepositoryRoot(), "stubs", "TaxApiServer", "bin", "Debug", "net48", "TaxApiServer.exe");
            if (!File.Exists(exe))
            {
                throw new InvalidOperationException("The tax API server is not running and " + exe + " is not built (dotnet build stubs/TaxApiServer).");
            }
            // The output handler sets this event when it sees a line starting with "listening",
            // which marks the server as ready.
            var listening = new ManualResetEventSlim();
            server = new Process
            {
                StartInfo = new ProcessStartInfo("mono", "\"" + exe + "\" " + Port)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                }
            };
            // The server logs each request, so its output is read all along to keep it from blocking.
            server.OutputDataReceived += (sender, e) =>
            {
                if (e.Data != null && e.Data.StartsWith("listening"))
                {
                    listening.Set();
                }
            };
            // Standard error gets an empty handler so that it is still drained and cannot fill up
            // and block the server.
            server.ErrorDataReceived += (sender, e) => { };
            server.Start();
            server.BeginOutputReadLine();
            server.BeginErrorReadLine();
            // If the constructor throws, no fixture exists for anyone to dispose, so Dispose is
            // called here to kill the process before throwing.
            if (!listening.Wait(TimeSpan.FromSeconds(60)))
            {
                Dispose();
                throw new InvalidOperationException("The tax API server did not start listening.");
            }
        }

        private static bool Reachable()
        {
            using (var client = new TcpClient())
            {
                try
                {
                    // Wait returns false after one second without a connection. A refused
                    // connection surfaces from Wait as an AggregateException, which is caught
                    // below.
                    return client.ConnectAsync("127.0.0.1", Port).Wait(1000) && client.Connected;
                }
                catch (AggregateException)
                {
                    return false;
                }
            }
        }

        private static string RepositoryRoot()
        {
            // CodeBase is a URI, so it is converted to a local path before its folder is taken.
            // The loop then climbs parent folders until one contains stubs/TaxApiServer, or runs
            // out of folders.
            var folder = new DirectoryInfo(Path.GetDirectoryName(new Uri(typeof(TaxApiServerFixture).Assembly.CodeBase).LocalPath));
            while (folder != null && !Directory.Exists(Path.Combine(folder.FullName, "stubs", "TaxApiServer")))
            {
                folder = folder.Parent;
            }
            if (folder == null)
            {
                throw new DirectoryNotFoundException("No stubs/TaxApiServer above the test assembly.");
            }
            return folder.FullName;
        }

        public void Dispose()
        {
            // Only a server this fixture started is killed. The wait after the kill is capped at
            // five seconds so that disposal cannot hang.
            if (server != null && !server.HasExited)
            {
                server.Kill();
                server.WaitForExit(5000);
            }
        }
    }
}
