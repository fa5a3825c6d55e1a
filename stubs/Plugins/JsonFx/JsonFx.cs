// Stand-in for JsonFx (JsonReader, JsonWriter, JsonName): reads and writes JSON by handing on to
// Newtonsoft.Json, with a member's JsonName as its key.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace JsonFx
{
    /// <summary>The key a field or property is read from and written to.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Enum, AllowMultiple = false)]
    public class JsonNameAttribute : Attribute
    {
        public JsonNameAttribute(string jsonName)
        {
            Name = jsonName;
        }

        public string Name { get; private set; }
    }

    public class JsonDeserializationException : Exception
    {
        public JsonDeserializationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public static class JsonReader
    {
        public static T Deserialize<T>(string value)
        {
            return (T)Deserialize(value, typeof(T));
        }

        public static object Deserialize(string value, Type type)
        {
            try
            {
                var token = JToken.Parse(value);
                if (type == typeof(object))
                {
                    return JsonFxContractResolver.Plain(token);
                }
                return token.ToObject(type, JsonFxContractResolver.Serializer);
            }
            catch (JsonException e)
            {
                throw new JsonDeserializationException(e.Message, e);
            }
        }
    }

    public static class JsonWriter
    {
        public static string Serialize<T>(T value)
        {
            return JsonConvert.SerializeObject(value, JsonFxContractResolver.Settings);
        }
    }

    /// <summary>
    /// Names members by JsonName (a member whose own name another member's JsonName takes is not
    /// read or written under it), and turns untyped JSON (object, Hashtable values) into plain
    /// dictionaries, lists and values, as JsonFx hands them out.
    /// </summary>
    internal class JsonFxContractResolver : DefaultContractResolver
    {
        internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new JsonFxContractResolver(),
            Converters = { new PlainObjectConverter() },
        };

        internal static readonly JsonSerializer Serializer = JsonSerializer.Create(Settings);

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);
            var jsonName = member.GetCustomAttribute<JsonNameAttribute>();
            if (jsonName != null)
            {
                property.PropertyName = jsonName.Name;
            }
            else if (member.ReflectedType.GetMembers().Any(other => other.GetCustomAttribute<JsonNameAttribute>()?.Name == member.Name))
            {
                property.Ignored = true;
            }
            return property;
        }

        internal static object Plain(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    var dictionary = new Dictionary<string, object>();
                    foreach (var pair in (JObject)token)
                    {
                        dictionary[pair.Key] = Plain(pair.Value);
                    }
                    return dictionary;
                case JTokenType.Array:
                    var list = new List<object>();
                    foreach (var item in token)
                    {
                        list.Add(Plain(item));
                    }
                    return list.ToArray();
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                default:
                    return ((JValue)token).Value;
            }
        }

        private class PlainObjectConverter : JsonConverter
        {
            public override bool CanWrite => false;

            public override bool CanConvert(Type objectType)
            {
                return objectType == typeof(object) || objectType == typeof(Hashtable);
            }

            public override object ReadJson(Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                var value = Plain(JToken.Load(reader));
                if (objectType == typeof(Hashtable))
                {
                    return value == null ? null : new Hashtable((IDictionary)value);
                }
                return value;
            }

            public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, JsonSerializer serializer)
            {
            }
        }
    }
}
