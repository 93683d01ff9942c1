/*
 * Static wrappers that serialize any value to a JSON string and parse one back, using
 * Newtonsoft.Json's default settings.
 */
using Newtonsoft.Json;

namespace Melvinia
{
    class JsonHelper
    {
        public static string ToJson<T>(T obj)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(obj);
        }

        public static T ToObject<T>(string content)
        {
            return JsonConvert.DeserializeObject<T>(content);
        }

    }
}
