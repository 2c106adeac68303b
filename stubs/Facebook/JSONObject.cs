// Stand-in for the Facebook C# SDK's JSONObject: a parsed JSON value seen as a dictionary, an array or a scalar.
// Only the members FBDataProvider calls; Newtonsoft.Json does the parsing.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Facebook
{
    public class JSONObject
    {
        private readonly JToken token;

        private JSONObject(JToken token)
        {
            this.token = token;
            if (token is JObject o)
                Dictionary = o.Properties().ToDictionary(p => p.Name, p => new JSONObject(p.Value));
            else if (token is JArray a)
                Array = a.Select(t => new JSONObject(t)).ToArray();
        }

        /// <summary>Parses a JSON text; throws JsonReaderException on bad JSON.</summary>
        public static JSONObject CreateFromString(string s)
        {
            return new JSONObject(JToken.Parse(s));
        }

        public bool IsDictionary { get { return Dictionary != null; } }

        /// <summary>An object's members in the order they stand in the text; null for other values.</summary>
        public Dictionary<string, JSONObject> Dictionary { get; }

        public bool IsArray { get { return Array != null; } }

        public JSONObject[] Array { get; }

        /// <summary>A scalar as plain text (null as empty, numbers and dates invariant); an object or array as compact JSON.</summary>
        public string ToDisplayableString()
        {
            if (token is JValue v)
                return v.Value == null ? string.Empty : v.Type == JTokenType.String ? (string)v.Value : v.ToString(Formatting.None).Trim('"');
            return token.ToString(Formatting.None);
        }
    }
}
