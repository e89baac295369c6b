// Stand-in for the platform SDK's JSON helper: reads a message into dictionaries, lists, strings,
// longs, doubles and bools.
using System.Collections.Generic;
using System.Text.Json;

namespace PmangPlus.Unity
{
    public static class JSON
    {
        public static T FromJson<T>(string _json) where T : class
        {
            using (JsonDocument _document = JsonDocument.Parse(_json))
                return Read(_document.RootElement) as T;
        }

        static object Read(JsonElement _element)
        {
            switch (_element.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> _dictionary = new Dictionary<string, object>();
                    foreach (JsonProperty _property in _element.EnumerateObject())
                        _dictionary[_property.Name] = Read(_property.Value);
                    return _dictionary;
                case JsonValueKind.Array:
                    List<object> _list = new List<object>();
                    foreach (JsonElement _item in _element.EnumerateArray())
                        _list.Add(Read(_item));
                    return _list;
                case JsonValueKind.String:
                    return _element.GetString();
                case JsonValueKind.Number:
                    long _long;
                    return _element.TryGetInt64(out _long) ? (object)_long : _element.GetDouble();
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
