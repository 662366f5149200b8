/*
 * Collects maintenance and test actions: sending a sample SMS and emails, raising errors,
 * returning server time, fetching a fixed stored file, hashing stored passwords that are not yet
 * hash-length, and merging duplicate ofícios. Data changes go through the injected
 * IParceiroRuralContext and are persisted with SaveChanges. Messaging and file access go through
 * the injected email, SMS and attachment services. Most actions answer with a plain string such as
 * "OK" instead of a view.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using IronBug.Security;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using ParceiroRural.Domain.Mensageria;
using TelroZa.BLL.Acoes.AcoesDeAnalises;
using TelroZa.Context;
using Usuario = TelroZa.Context.Usuario;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Kits;
using Serilog;
using ParceiroRural.Context;
using HistoricoKit = ParceiroRural.Domain.Kits.HistoricoKit;

namespace DraleVel.Controllers
{
    public sealed class HomeController : BaseController
    {
        private readonly IParceiroRuralContext _context;
        private readonly IEnviadorDeEmail _enviadorDeEmail;
        private readonly IEnviadorDeSms _enviadorDeSms;
        private readonly IGerenciadorDeAnexos _gerenciadorDeAnexos;

        public HomeController(IParceiroRuralContext context, IEnviadorDeEmail enviadorDeEmail, IEnviadorDeSms enviadorDeSms, IGerenciadorDeAnexos gerenciadorDeAnexos)
        {
            _enviadorDeEmail = enviadorDeEmail;
            _enviadorDeSms = enviadorDeSms;
            _gerenciadorDeAnexos = gerenciadorDeAnexos;
            _context = context;
        }

        /// <summary>
        /// Action para testar o envio de sms
        /// </summary>
        public string EnviarSms()
        {
            // Sends a fixed test message to a fixed number. The result of Transmitir is not
            // checked, so OK is returned either way.
            _enviadorDeSms.Transmitir("5500000000000", "Teste parceiro rural");
            return "OK";
        }

        /// <summary>
        /// Action para testar o envio de Email
        /// </summary>
        public string EnviarEmail()
        {
            var usuarios = new List<ParceiroRural.Domain.Contas.Usuario>
            {
                new ParceiroRural.Domain.Contas.Usuario()
                {
                    Email = "usuario.teste@mail.example",
                    Nome = "Usuário de Teste",
                    Ativo = true
                }
            };
            // The recipient list is built in memory here, so no database user is needed. The
            // single user is marked Ativo.
            _enviadorDeEmail.Enviar(usuarios, "TESTE Parceiro", "Aqui vem um texto bonitão");
            return "OK";
        }

        /// <summary>
        /// Action para testar o envio de Email
        /// </summary>
        public string EnviarEmailDeErro()
        {
            ParceiroRural.Domain.Propostas.Proposta proposta = null;
            proposta.IdTipoEmprestimo = 1;
            return "OK";
        }

        public async Task<string> EnviarEmail2()
        {
            var proposta = new Proposta();
            proposta.Id = 365445;
            // Usuario here is the TelroZa.Context type through the alias, not the
            // ParceiroRural.Domain.Contas one used in EnviarEmail. Only its Id and the proposta Id
            // are set before the notification action runs.
            var usuario = new Usuario
            {
                Id = 3
            };
            AcaoEnviarEmailDeNotificacao acaoEnviarEmailDeNotificacao = new AcaoEnviarEmailDeNotificacao(proposta, "TESTE", new[] { usuario });
            await acaoEnviarEmailDeNotificacao.ExecutarAsync();
            return "OK";
        }




        /// <summary>
        /// Atualizar Senhas
        /// </summary>
        public string AtualizarSenhas()
        {
            // Hashing an empty string gives the fixed length of any ToSha512 output. Stored
            // passwords of exactly that length are taken as already hashed and skipped, so a
            // second run does not hash them again.
            var tamanhoDoHash = EncryptHelper.ToSha512(string.Empty).Length;
            // Null and empty passwords are left untouched.
            foreach (var item in _context.Associados.Where(q => q.Senha != null && q.Senha != "" && q.Senha.Length != tamanhoDoHash))
            {
                item.Senha = EncryptHelper.ToSha512(item.Senha);
            }
            // All changed associates are saved in one SaveChanges call after the loop.
            _context.SaveChanges();
            return "OK";
        }

        /// <summary>
        /// Action para testar o webhook
        /// </summary>
        public string Data()
        {
            // Returns the server's local time, formatted with the invariant culture.
            return DateTime.Now.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gerar erro
        /// </summary>
        public string GerarErro()
        {
            throw new Exception("ExpectedException");
        }

        /// <summary>
        /// Gerar view erro
        /// </summary>
        public ActionResult GerarViewErro()
        {
            return View();
        }

        /// <summary>
        /// Open to anonymous callers. Passes the id straight to the email service and answers OK.
        /// </summary>
        [AllowAnonymous]
        public string EnviarEmailParaAutomacao(int id)
        {
            _enviadorDeEmail.EnviarEmailParaRoboDaAutomacao(id);
            return "OK";
        }

        [AllowAnonymous]
        public async Task<ActionResult> ObterArquivo()
        {
            // A fixed HistoricoKit built in memory, not loaded from the database, supplies the
            // values used to locate the stored file.
            var historicoKit = new HistoricoKit
            {
                Id = 90,
                NomeArquivo = "adeda.docx",
                ContentType = "application/vnd.openxmlformats-officedocument.wordprocessingml.document"
            };

            // The storage key is the kit's Prefixo followed by the name ArquivoDeReferenciaHelper
            // derives from the kit. The bytes are returned with the kit's content type, and its
            // NomeArquivo is used as the download name.
            var filepath = historicoKit.Prefixo + ArquivoDeReferenciaHelper.FileName(historicoKit, true);
            var blobDownload = await _gerenciadorDeAnexos.GetBytes(filepath);

            return File(blobDownload, historicoKit.ContentType, historicoKit.NomeArquivo);
        }


        /// <summary>
        /// Sends the site root to the Account index.
        /// </summary>
        public ActionResult Index()
        {
            return RedirectToAction("Index", "Account");
        }

        public string RemoverMatriculasDuplicadas()
        {
            var oficiosDuplicados = new List<ParceiroRural.Domain.AnalisesTecnica.Oficio>();

            // Ofícios count as duplicates when both Descricao and Comarca match, and only groups
            // with more than one member are visited. For example, take ids 4, 7 and 9 sharing both
            // fields. If First yields 4, matrículas pointing at 7 or 9 are moved to 4, and ofícios
            // 7 and 9 are queued for removal.
            var agrupamentosQuery = _context.Oficios.GroupBy(q => new { q.Descricao, q.Comarca }).Where(q => q.Count() > 1);

            foreach(var agrupamento in agrupamentosQuery)
            {
                // The kept ofício is the element First returns from the group. Every other member
                // is treated as a duplicate.
                var primeiroOficio = agrupamento.First();
                var idsOficios = agrupamento.Where(q => q.Id != primeiroOficio.Id).ToList();

                var idsOficiosDoAgrupamento = idsOficios.Select(q => q.Id);

                oficiosDuplicados.AddRange(idsOficios);

                //Atualizando o ofício da matricula
                var matriculas = _context.Matriculas.Where(q => idsOficiosDoAgrupamento.Contains(q.IdOficio)).ToList();
                foreach(var matricula in matriculas)
                {
                    matricula.IdOficio = primeiroOficio.Id;
                }
            }

            //Salvando a atualização da matrícula
            _context.SaveChanges();

            // Matrícula reassignments are saved before the removals, so no matrícula still points
            // at an ofício being deleted when the second SaveChanges runs.
            _context.Oficios.RemoveRange(oficiosDuplicados);

            _context.SaveChanges();

            return string.Empty;
        }
    }
}
