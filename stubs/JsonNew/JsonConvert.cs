// Stand-in for Json.NET as the game ships it under the renamed namespace Newtonsoft.JsonNew:
// JsonConvert hands on to the Newtonsoft.Json package.
namespace Newtonsoft.JsonNew
{
    public static class JsonConvert
    {
        public static string SerializeObject(object value)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(value);
        }

        public static T DeserializeObject<T>(string value)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(value);
        }
    }
}
