/*
 * JSON body of a send-SMS request: sender, recipient and text are set per call, while
 * callbackOption is always "NONE" and flashSms always false, as getter-only constants.
 */
using Newtonsoft.Json;

namespace ParceiroRural.Domain.Mensageria
{
    [JsonObject("sendSmsRequest")]
    public class SmsRequest
    {
        [JsonProperty("from")]
        public string From { get; set; }
        
        [JsonProperty("to")]
        public string To { get; set; }
        
        [JsonProperty("msg")]
        public string Message { get; set; }
        
        [JsonProperty("callbackOption")]
        public string CallbackOption => "NONE";

        [JsonProperty("flashSms")]
        public bool FlashSms => false;
    }
}
