// Stand-in for the SimpleJSON library's JSONNode (over System.Text.Json; only the members the game calls).
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        readonly Dictionary<string, JSONNode> children = new Dictionary<string, JSONNode>();

        public string Value { get; set; } = "";

        // A missing key gives a new empty node, kept under that key.
        public JSONNode this[string key]
        {
            get
            {
                // SimpleJSON instead hands back a lazy placeholder that joins its parent only when
                // a value is assigned to it, so reading a missing key there adds nothing.
                if (!children.TryGetValue(key, out JSONNode node))
                    children[key] = node = new JSONNode();
                return node;
            }
        }

        public int AsInt
        {
            get { int.TryParse(Value, out int i); return i; }
            set { Value = value.ToString(); }
        }

        public static JSONNode Parse(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
                return From(doc.RootElement);
        }

        static JSONNode From(JsonElement e)
        {
            JSONNode node = new JSONNode();
            if (e.ValueKind == JsonValueKind.Object)
                foreach (JsonProperty p in e.EnumerateObject())
                    node.children[p.Name] = From(p.Value);
            else if (e.ValueKind == JsonValueKind.Array)
            {
                int i = 0;
                foreach (JsonElement item in e.EnumerateArray())
                    node.children[(i++).ToString()] = From(item);
            }
            else
                node.Value = e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            return node;
        }
    }
}
