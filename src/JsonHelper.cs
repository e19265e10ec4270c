/*
 * Flattens JSON text into a one-level dictionary keyed by dotted paths to each leaf value. A
 * recursive walk builds it by appending property names or array positions to the path.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace InvoiceOnline
{
    public class JsonHelper
    {
        public static Dictionary<string, object> DeserializeAndFlatten(string json)
        {
            var result = new Dictionary<string, object>();
            JToken rootToken = JToken.ReadFrom(new JsonTextReader(new System.IO.StringReader(json)));
            FillDictionaryFromJToken(result, rootToken, "");
            return result;
        }

        private static void FillDictionaryFromJToken(Dictionary<string, object> dict, JToken token, string prefix)
        {
            switch (token.Type)
            {
                // For {"a":{"b":[1,2]}} the walk yields "a.b.0" = 1 and "a.b.1" = 2, while an
                // empty object or array adds no key.
                case JTokenType.Object:
                    foreach (var prop in token.Children<JProperty>())
                    {
                        FillDictionaryFromJToken(dict, prop.Value, Join(prefix, prop.Name));
                    }
                    break;

                case JTokenType.Array:
                    int index = 0;
                    foreach (var item in token.Children())
                    {
                        FillDictionaryFromJToken(dict, item, Join(prefix, index.ToString()));
                        index++;
                    }
                    break;

                default:
                    // مقدار نهایی (رشته، عدد، true/false, null)
                    dict.Add(prefix, ((JValue)token).Value);
                    break;
            }
        }

        private static string Join(string prefix, string name)
        {
            return string.IsNullOrEmpty(prefix) ? name : prefix + "." + name;
        }
    }
}
