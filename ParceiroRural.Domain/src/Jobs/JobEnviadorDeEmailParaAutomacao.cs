/*
 * Emails a proposta's contracting-automation report as an .xlsx attachment to the configured
 * automation address. It does this only when the proposta's loan type asks for it. The report is
 * generated before the EmailHabilitado check, so it is produced even when email is disabled. SMTP
 * settings come from the same configuration keys that JobEnviadorDeEmail uses.
 */
using System.Collections.Generic;
using System.Linq;
namespace ParceiroRural.Domain.Jobs;

using Configuracoes;
using Contas;
using Context;
using Relatorios;
using System.IO;
using System.Net;
using System.Net.Mail;

internal sealed class JobEnviadorDeEmailParaAutomacao : IJobEnviadorDeEmailParaAutomacao
{
    private readonly IConfiguracoes _configuracoes;
    private readonly IRelatorioDeAutomacaoDaContratacao _relatorioDeAutomacaoDaContratacao;
    private readonly IParceiroRuralContext _context;

    public JobEnviadorDeEmailParaAutomacao(IConfiguracoes configuracoes, IRelatorioDeAutomacaoDaContratacao relatorioDeAutomacaoDaContratacao, IParceiroRuralContext context)
    {
        _configuracoes = configuracoes;
        _relatorioDeAutomacaoDaContratacao = relatorioDeAutomacaoDaContratacao;
        _context = context;
    }

    public void Enviar(int idProposta)
    {
        _configuracoes.UsarCache();
        
        // First throws InvalidOperationException when no proposta has this id.
        var proposta = _context.Propostas.First(q => q.Id == idProposta);

        if (!proposta.TipoDeEmprestimo.DeveEnviarEmailParaAutomacao)
            return;
        
        var anexo = _relatorioDeAutomacaoDaContratacao.Gerar(idProposta);
        var titulo = $"{Resources.BelterelParceiroRural} - Proposta nº {idProposta}";
        // Despite its name, this list holds the recipients: one user built from the configured
        // automation address, with an empty display name.
        var corpo = new List<Usuario> {new Usuario { Email = _configuracoes.EmailParaAutomacao, Nome = ""}};
                 
        // The report has already been generated by this point, even when this check returns early.
        if(!_configuracoes.EmailHabilitado)
            return;

        if(!corpo.Any())
            return;
        
        using var correio = new MailMessage();
        
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        correio.IsBodyHtml = true;
        correio.From = new MailAddress(_configuracoes.Email, Resources.BelterelParceiroRural);

        foreach (var usuario in corpo)
        {
            correio.To.Add(new MailAddress(usuario.Email, usuario.Nome));
        }

        correio.Subject = titulo;
        // The body is fixed text; the content is the attachment.
        correio.Body = "E-mail automático de automação";

        // The report bytes are wrapped in a MemoryStream; disposing correio also disposes its
        // attachments.
        var attachment = new Attachment(new MemoryStream(anexo), $"{Titulos.AutomacaoDaContratacao}.xlsx", "application/octet-stream");
        
        correio.Attachments.Add(attachment);
         
        using var smtp = new SmtpClient();
    
        smtp.Host = _configuracoes.ServidorDeEmail;
        smtp.Port = _configuracoes.PortaDoServidorDeEmail;
        smtp.UseDefaultCredentials = false;
        smtp.EnableSsl = _configuracoes.SslHabilitado;
        smtp.Credentials = new NetworkCredential(_configuracoes.Email, _configuracoes.SenhaDoEmail);

        // Send throws SmtpException on failure.
        smtp.Send(correio);
    }
}
