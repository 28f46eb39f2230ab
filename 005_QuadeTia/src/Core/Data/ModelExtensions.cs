/*
 * Provides Newtonsoft.Json customizations: two contract resolvers that override each property's
 * Required setting, a DateTimeOffset converter that reads text without a zone as UTC, and a
 * converter that keeps only the JSON properties whose names exactly match a property of the target
 * type. UpdateJsonSerializerSettings installs the first resolver and the DateTimeOffset converter,
 * and ToHtmlJson installs the filtering converter.
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.Xml.Serialization;

namespace QuadeTia.Core.Data
{
    public class NeverRequiredContractResolver : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(System.Reflection.MemberInfo member,
                            MemberSerialization memberSerialization)
        {
            var prop = base.CreateProperty(member, memberSerialization);
            // Overrides any Required value set by attributes, so a missing or null member never
            // fails deserialization.
            prop.Required = Required.Default;
            return prop;
        }
    }

    public class SafeContractResolver : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(System.Reflection.MemberInfo member,
                            MemberSerialization memberSerialization)
        {
            var prop = base.CreateProperty(member, memberSerialization);
            // AllowNull means the member must appear in the JSON but may be null.
            prop.Required = Required.AllowNull;
            return prop;
        }
    }

    public class FixedIsoDateTimeOffsetConverter : IsoDateTimeConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Plain DateTime values are left to the default handling.
            return (objectType == typeof(DateTimeOffset)
                    || objectType == typeof(DateTimeOffset?));
        }

        public FixedIsoDateTimeOffsetConverter() : base()
        {
            // Text with no offset is read as UTC instead of as local time.
            base.DateTimeStyles = System.Globalization.DateTimeStyles.AssumeUniversal;
        }
    }

    public class CaseSensitiveDeserializer : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Claims every type, including the root object and its members.
            return true;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            var jObject = new JObject();
            foreach (var jToken in JToken.Load(reader).Children())
            {
                var jProperty = (JProperty)jToken;
                // Type.GetProperty matches names case-sensitively, so "name" is dropped when the
                // property is called Name.
                if (objectType.GetProperty(jProperty.Name) != null)
                {
                    jObject.Add(jProperty);
                }
            }
            return jObject.ToObject(objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Writes the object exactly as JToken.FromObject builds it.
            var jObject = (JObject)JToken.FromObject(value);
            jObject.WriteTo(writer);
        }
    }
}
