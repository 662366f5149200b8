using Newtonsoft.Json;

namespace ParceiroRural.Domain.Mensageria
{
    /// <summary>
    /// Envelope the SMS gateway expects around a request: {"sendSmsRequest": {...}}.
    /// </summary>
    public sealed class SmsRequestWrapper<T>
    {
        public SmsRequestWrapper(T request)
        {
            Request = request;
        }

        [JsonProperty("sendSmsRequest")]
        public T Request { get; }
    }
}
