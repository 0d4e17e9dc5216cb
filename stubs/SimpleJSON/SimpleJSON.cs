// Stand-in for SimpleJSON; not the library: a plain replacement that hands the parsing on to Newtonsoft.Json.
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
    public static class JSON
    {
        /// <summary>Parses JSON text; strings stay strings (no date conversion).</summary>
        public static JSONNode Parse(string aJSON)
        {
            using (var reader = new JsonTextReader(new StringReader(aJSON)) { DateParseHandling = DateParseHandling.None })
                return new JSONNode(JToken.ReadFrom(reader));
        }
    }

    /// <summary>A node of parsed JSON; a missing key or index gives an empty node.</summary>
    public class JSONNode
    {
        readonly JToken token;

        internal JSONNode(JToken token) { this.token = token; }

        public JSONNode this[string aKey] { get { return new JSONNode((token as JObject)?[aKey]); } }

        public JSONNode this[int aIndex]
        {
            get { return new JSONNode(token is JArray a && aIndex >= 0 && aIndex < a.Count ? a[aIndex] : null); }
        }

        /// <summary>Items of an array or fields of an object; 0 otherwise.</summary>
        public int Count { get { return token is JContainer c ? c.Count : 0; } }

        /// <summary>A value's text ("" for objects, arrays and missing nodes).</summary>
        public string Value
        {
            get
            {
                if (!(token is JValue v)) return string.Empty;
                return v.Type == JTokenType.String ? (string)v : v.ToString(Formatting.None);
            }
        }

        public float AsFloat
        {
            get { float f; return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f; }
        }

        public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }

        /// <summary>The node as JSON text.</summary>
        public override string ToString() { return token == null ? string.Empty : token.ToString(Formatting.None); }
    }
}
