// Stands in for the MiniJSON plug-in: the parsing is handed on to Newtonsoft.Json.
using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public static class MiniJSON
{
    /// <summary>
    /// An object gives a Hashtable, an array an ArrayList, a number a double, strings and booleans themselves;
    /// text that is not JSON gives null.
    /// </summary>
    public static object jsonDecode(string json)
    {
        try
        {
            return ToValue(JToken.Parse(json));
        }
        catch (JsonException)
        {
            return null;
        }
    }

    private static object ToValue(JToken token)
    {
        switch (token.Type)
        {
            case JTokenType.Object:
                var table = new Hashtable();
                foreach (var property in (JObject) token)
                    table[property.Key] = ToValue(property.Value);
                return table;
            case JTokenType.Array:
                var list = new ArrayList();
                foreach (var item in token)
                    list.Add(ToValue(item));
                return list;
            case JTokenType.Integer:
            case JTokenType.Float:
                return token.Value<double>();
            default:
                return ((JValue) token).Value;
        }
    }
}
