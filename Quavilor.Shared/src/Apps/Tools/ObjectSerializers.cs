/*
 * Json.NET wrappers: reading maps text onto T with default settings, and writing overwrites the
 * caller's string with indented JSON of the object.
 */
using Newtonsoft.Json;

namespace Quavilor.Shared.Apps.Tools
{
    /// <summary>
    /// JSON texts of the stored objects.
    /// </summary>
    public static class ObjectSerializers
    {
        public static T ReadFromString<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static void WriteToString(ref string json, object obj)
        {
            json = JsonConvert.SerializeObject(obj, Formatting.Indented);
        }
    }
}
