/*
 * JSON reply of the SMS send call, mapping the status and detail codes and their descriptions as
 * strings.
 */
using Newtonsoft.Json;

namespace ParceiroRural.Domain.Mensageria
{
    public sealed class SmsResponse
    {
        [JsonProperty("statusCode")]
        public string StatusCode { get; set; }

        [JsonProperty("statusDescription")]
        public string StatusDescription { get; set; }

        [JsonProperty("detailCode")]
        public string DetailCode { get; set; }

        [JsonProperty("detailDescription")]
        public string DetailDescription { get; set; }
    }
}
