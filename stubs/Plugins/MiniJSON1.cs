// Stand-in for the MiniJSON parser that src/UIDataManager.cs uses (namespace MiniJSON1): it hands
// the text on to System.Text.Json and returns plain objects: Dictionary<string, object> for
// objects, List<object> for arrays, long for whole numbers, double for other numbers, string,
// bool and null. Text that is not JSON gives null.
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON1
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            try
            {
                JsonDocumentOptions options = new JsonDocumentOptions();
                options.AllowTrailingCommas = true;
                options.CommentHandling = JsonCommentHandling.Skip;
                using (JsonDocument doc = JsonDocument.Parse(json, options))
                {
                    return Convert(doc.RootElement);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject())
                    {
                        dict[p.Name] = Convert(p.Value);
                    }
                    return dict;
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray())
                    {
                        list.Add(Convert(item));
                    }
                    return list;
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    long l;
                    if (e.TryGetInt64(out l))
                    {
                        return l;
                    }
                    return e.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}
