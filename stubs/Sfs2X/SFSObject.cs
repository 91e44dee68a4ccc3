// Stand-in for SmartFoxServer's data classes (Sfs2X.Entities.Data): ISFSObject, ISFSArray, SFSObject, SFSArray
// over System.Text.Json, with only the members the game calls.
using System.Text.Json;

namespace Sfs2X.Entities.Data
{
    public interface ISFSObject
    {
        string GetUtfString(string key);
        int GetInt(string key);
        ISFSArray GetSFSArray(string key);
    }

    public interface ISFSArray
    {
        int Size();
        ISFSObject GetSFSObject(int index);
    }

    public class SFSObject : ISFSObject
    {
        readonly JsonElement data;

        SFSObject(JsonElement data) { this.data = data; }

        public static ISFSObject NewFromJsonData(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
                return new SFSObject(doc.RootElement.Clone());
        }

        internal static ISFSObject Of(JsonElement e) { return new SFSObject(e); }

        bool TryGet(string key, out JsonElement e)
        {
            return data.TryGetProperty(key, out e) && e.ValueKind != JsonValueKind.Null;
        }

        // A number's text is returned as well.
        public string GetUtfString(string key)
        {
            if (!TryGet(key, out JsonElement e))
                return null;
            return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
        }

        // A numeric string is read as well; a missing key gives 0.
        public int GetInt(string key)
        {
            if (!TryGet(key, out JsonElement e))
                return 0;
            return e.ValueKind == JsonValueKind.String ? int.Parse(e.GetString()) : (int)e.GetDouble();
        }

        public ISFSArray GetSFSArray(string key)
        {
            return TryGet(key, out JsonElement e) ? new SFSArray(e) : null;
        }
    }

    public class SFSArray : ISFSArray
    {
        readonly JsonElement data;

        internal SFSArray(JsonElement data) { this.data = data; }

        public int Size() { return data.GetArrayLength(); }
        public ISFSObject GetSFSObject(int index) { return SFSObject.Of(data[index]); }
    }
}
