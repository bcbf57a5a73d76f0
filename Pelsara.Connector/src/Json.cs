/*
 * Shared Newtonsoft.Json settings that write Version and enum values as strings, skip nulls and
 * defaults, and ignore unknown members when reading.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Pelsara.Connector
{
    public static class Json
    {
        public static readonly JsonConverter[] AdditionalJsonConverters =
        {
            new VersionConverter(),
            new StringEnumConverter()
        };

        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings()
        {
            NullValueHandling = NullValueHandling.Ignore,
            DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate,
            Converters = AdditionalJsonConverters,
            MissingMemberHandling = MissingMemberHandling.Ignore,
            Formatting = Formatting.None,
        };
    }
}
