/*
 * Posts one SMS as JSON to a fixed REST endpoint with Basic authentication. The login, password
 * and enabled flag are read from configuration at construction, and nothing is sent while SMS is
 * disabled.
 */
using System;
namespace ParceiroRural.Domain.Jobs;

using System.Net;
using System.Text;
using Configuracoes;
using Mensageria;
using ViewModels.Mensageria;
using Newtonsoft.Json;

internal sealed class JobEnviadorDeSms : IJobEnviadorDeSms
{
    private const string SendApi = "https://api-rest.zenvia.com/services/send-sms";
    private readonly string _login;
    private readonly string _senha;
    private readonly bool _smsHabilitado;

    public JobEnviadorDeSms(IConfiguracoes configuracoes)
    {
        _login = configuracoes.LoginDoSms;
        _senha = configuracoes.SenhaDoSms;
        _smsHabilitado = configuracoes.SmsHabilitado;
    }

    public void Enviar(string numero, string mensagem)
    {
        // The flag is captured in the constructor, so later configuration changes are not seen by
        // this instance.
        if(!_smsHabilitado)
            return;
        
        var payload = new SmsRequest {To = numero, Message = mensagem};

        ServicePointManager.Expect100Continue = true;
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

        using var client = new WebClient();

        // The Basic credential is the Base64 of the ASCII text "login:senha".
        var credentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(_login + ":" + _senha));

        client.Headers.Add(HttpRequestHeader.Authorization, "Basic " + credentials);

        // The request is wrapped in SmsRequestWrapper before being serialized, and the body is
        // sent as UTF-8 JSON.
        var data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new SmsRequestWrapper<SmsRequest>(payload)));

        client.Headers.Add(HttpRequestHeader.ContentType, "application/json");
        client.Headers.Add(HttpRequestHeader.Accept, "application/json");

        // The call blocks until the response arrives and ignores its body; an error status raises
        // WebException.
        client.UploadData(new Uri(SendApi), "POST", data);
    }
}
