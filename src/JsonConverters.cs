/*
 * Builds the Newtonsoft.Json settings used to read a manifest, and defines two read-only
 * converters for those settings. DerivativeItemConverter loads each derivative item as a JObject,
 * picks a concrete class from its "type" field, then fills that instance from the same JSON.
 * StringToListConverter lets a field typed List<string> accept either a lone string or an array.
 * StringEnumConverter reads enums from their names. Both custom converters report CanWrite as
 * false, so writing falls back to the serializer's default handling.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using LightboxCore.Derivatives;

namespace LightboxCore
{
    internal static class JsonConverters
    {
        internal static JsonSerializerSettings GetSerializerSettingsForManifest()
        {
            return new JsonSerializerSettings()
            {
                Converters = { new DerivativeItemConverter(), new StringEnumConverter(), new StringToListConverter()}
            };
        }

        internal class DerivativeItemConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
               // Matches only the exact DerivativeItem type, so members declared as a concrete
               // subclass are read the normal way.
               return objectType == typeof(DerivativeItem);
            }
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                JObject jo = JObject.Load(reader);
                if (jo == null)
                {
                    throw new NotSupportedException();
                }

                // A "resource" type becomes DerivativeResource and "geometry" becomes
                // DerivativeGeometry. Any other value yields null, so unknown kinds read as null
                // instead of failing.
                switch (jo["type"].Value<string>())
                {
                    case "resource":
                        existingValue = new DerivativeResource();
                        break;
                    case "geometry":
                        existingValue = new DerivativeGeometry();
                        break;
                    default:
                        existingValue = null;
                        break;
                }

                if (existingValue != null)
                {
                    // JObject.Load has already consumed the original reader, so a fresh reader
                    // over the loaded object feeds Populate.
                    serializer.Populate(jo.CreateReader(), existingValue);
                }

                return existingValue;
            }
            public override bool CanWrite
            {
                get 
                {
                    return false;
                }
            }
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }
        }

        internal class StringToListConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                return objectType == typeof(List<string>);
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                JToken jt = JToken.Load(reader);
                if (jt == null)
                {
                    throw new NotSupportedException();
                }

                // A string "a" becomes the one-item list ["a"], and an array is converted item by
                // item. JSON null gives null, and any other token, such as a number or an object,
                // throws.
                if (jt.Type == JTokenType.String)
                    return new List<string>{jt.ToString()};
                 else if (jt.Type == JTokenType.Array)
                    return jt.ToObject<List<string>>();
                else if (jt.Type == JTokenType.Null)
                    return null;

                throw new NotSupportedException();
            }

            public override bool CanWrite
            {
               get
               {
                    return false;
               }
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                throw new NotSupportedException();

            }
        }

    }
}
