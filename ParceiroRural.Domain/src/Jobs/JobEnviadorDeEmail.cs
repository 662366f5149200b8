/*
 * Sends one HTML email to a list of contacts over SMTP. The sender address, password, host, port
 * and SSL flag are read from configuration once, at construction.
 */
using System.Collections.Generic;
namespace ParceiroRural.Domain.Jobs;

using Configuracoes;
using System.Net;
using System.Net.Mail;
using ViewModels.Mensageria;
using Hangfire;

/// <summary>
/// Hangfire attribute that allows at most 3 concurrent executions of this job, with 60-second
/// timeout and polling values.
/// </summary>
[MaximumConcurrentExecutions(3, 60, 60)]
internal sealed class JobEnviadorDeEmail : IJobEnviadorDeEmail
{
    private readonly string _email;
    private readonly string _senha;
    private readonly string _host;
    private readonly int _port;
    private readonly bool _sslHabilitado;

    public JobEnviadorDeEmail(IConfiguracoes configuracoes)
    {
        _email = configuracoes.Email;
        _senha = configuracoes.SenhaDoEmail;
        _host = configuracoes.ServidorDeEmail;
        _port = configuracoes.PortaDoServidorDeEmail;
        _sslHabilitado = configuracoes.SslHabilitado;
    }

    public void Enviar(List<ContaDeEmailResponse> contatos, string assunto, string mensagem)
    {
        using var correio = new MailMessage();

        // This setting is process-wide, so it affects every other connection in the process as
        // well.
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        correio.IsBodyHtml = true;
        correio.From = new MailAddress(_email, Resources.BelterelParceiroRural);

        foreach (var contato in contatos)
        {
            // Every contact is added to To, so each recipient sees the others.
            correio.To.Add(new MailAddress(contato.Email, contato.Nome));
        }

        correio.Subject = assunto;
        correio.Body = mensagem;

        using var smtp = new SmtpClient();

        smtp.Host = _host;
        smtp.Port = _port;
        smtp.UseDefaultCredentials = false;
        smtp.EnableSsl = _sslHabilitado;
        // Authenticates with the same address that is used as From.
        smtp.Credentials = new NetworkCredential(_email, _senha);

        smtp.Send(correio);
    }
}
