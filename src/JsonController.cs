/*
 * Static Json.NET wrappers that serialize any object to a JSON string and deserialize JSON into T.
 */
using UnityEngine;
using Newtonsoft.Json;
public class JsonController
{
    public static string GetJSONFromObject(object val)
    {
        return JsonConvert.SerializeObject(val);
    }
    public static T GetValueFromJSON<T>(string json)
    {
        return JsonConvert.DeserializeObject<T>(json);
    }
}
