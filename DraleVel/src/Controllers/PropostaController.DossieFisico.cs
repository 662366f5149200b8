/*
 * Controller actions for the physical dossier stage of a proposal: receiving it, checking it (GET
 * shows the form, POST saves it), reporting that it was sent, and returning it for corrections.
 * The send and return actions run an action class by proposal id and then write a history entry.
 * Private helpers turn "Anexo_"-keyed uploads in the current request into attachment objects,
 * collecting per-file errors. The header and menu actions each reload the signed-in user from
 * _oldContext before rendering.
 */
using PrivatraUtil3;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Data.Entity;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Linq;
using TelroZa.BLL;
using TelroZa.BLL.Acoes.AcoesDeDossiesFisicos;
using TelroZa.Context;
using ExpectedException = DraleVel.Domain.Excecoes.ExpectedException;
using TelroZa.ViewModels.DossiesFisicos;
using ParceiroRural.Domain.Propostas.Validations;
using Historico = ParceiroRural.Domain.Historicos.Historico;

namespace DraleVel.Controllers
{
    public sealed partial class PropostaController : BaseController
    {
        public ActionResult RecebimentoDossieFisico(int id)
        {
            // The includes load the related data the validation and view read; FirstOrDefault
            // gives null when no proposal has this id.
            var proposta = _context.Propostas
                .Include(q => q.AnaliseSureg)
                .Include(q => q.TipoDeEmprestimo)
                .Include(q => q.TecnicoAgronomo.Usuario.Telefones)
                .Include(q => q.TipoDeSubcultura.TipoDeCultura)
                .Include(q => q.TipoDeCultura)
                .Include(q => q.Colaborador.Usuario)
                .Include(q => q.Associado.UnidadeDeAtendimento.Regiao)
                .Include(q => q.Hipotecas)
                .FirstOrDefault(q => q.Id == id);

            // Loads the signed-in user's record from the same _context as the proposal, so the
            // validation gets both entities from one context.
            var usuario = _context.Usuarios.FirstOrDefault(q => q.Id == Usuario.Id);

            var validation = new PodeAcessarRecebimentoDoDossieFisico(proposta, usuario).ValidateStopWhenError();

            // On failure the validation message becomes an error message and the user goes to
            // Dashboard/Index instead of the view.
            if (!validation.IsValid)
            {
                BaseController.MensagemDeErro(validation.Message);
                return RedirectToAction("Index", "Dashboard");
            }

            ViewBag.VersaoFormatada = PropostaHelper.VersaoFormatada(proposta);

            return View(proposta);
        }

        public ActionResult ConferenciaDossieFisico(int id)
        {
            // Non-collaborators are redirected before any database query; the permission check
            // below needs usuarioCompleto.Colaborador.
            if (!Usuario.EColaborador)
            {
                return RedirecionarParaDashboard();
            }

            // First throws if no user matches Usuario.Id, unlike the FirstOrDefault lookups above.
            var usuarioCompleto = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);

            var proposta = PropostaBLL.DeveExistirProposta(id);

            if (!proposta.PodeConferirDossieFisico(usuarioCompleto.Colaborador))
            {
                return RedirecionarParaDashboard();
            }

            ViewBag.UsuarioCompleto = usuarioCompleto;

            return View(proposta);
        }

        [HttpPost]
        public async Task<ActionResult> ConferenciaDossieFisico(ConferenciaDossieFisicoViewModel viewModel)
        {
            try
            {
                var usuarioCompleto = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);

                await viewModel.Salvar(usuarioCompleto);

                // Redirects back to the GET action with the same proposal id, so refreshing the
                // page reloads it instead of posting again.
                return RedirectToAction("ConferenciaDossieFisico", new { id = viewModel.IdProposta });
            }
            catch (ExpectedException e)
            {
                // Only ExpectedException is caught here; any other exception from Salvar
                // propagates.
                MensagemErro(e);
                return RedirecionarParaDashboard();
            }
        }

        public async Task<ActionResult> _InformarEnvioDossieFisico(int id)
        {
            // There is no catch here, so if the action throws, no success message is shown and no
            // history entry is written.
            await ExecutarAcao<AcaoInformarEnvioDoDossieFisico>(id);

            MensagemInformacao("Envio do dossiê informado com sucesso.");

            // The history entry is added only after the action has completed and is saved by the
            // SaveChangesAsync below.
            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                Data = _data,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.EnvioDoDossieFisico
            });

            await _context.SaveChangesAsync();

            return Json();
        }

        public async Task<ActionResult> _DevolverDossieFisicoParaCorrecoes(int id)
        {
            try
            {
                // If the action throws ExpectedException, the catch shows the error, adds no
                // history entry, and the same Json result is still returned.
                await ExecutarAcao<AcaoDevolverDossieFisicoParaCorrecoes>(id);

                MensagemInformacao("Dossiê devolvido com sucesso");

                _context.Historicos.Add(new Historico
                {
                    IdProposta = id,
                    Data = _data,
                    IdUsuario = Usuario.Id,
                    AcaoDaProposta = AcaoDaProposta.DossieFisicoDevolvidoParaCorrecao
                });

                _context.SaveChanges();
            }
            catch (ExpectedException e)
            {
                MensagemErro(e);
            }

            return Json();
        }

        private async Task<AnexosResponse> RecuperarAnexos(int idProposta)
        {
            // Looks up the proposal only to get its IdAssociado for the overload below.
            var proposta = PropostaBLL.Selecionar(idProposta);
            return await RecuperarAnexos(idProposta, proposta.IdAssociado);
        }

        private async Task<AnexosResponse> RecuperarAnexos(int idProposta, int idAssociado)
        {
            AnexosResponse resultado = new AnexosResponse();

            // The setting is in megabytes; for example 10 becomes 10 * 1024 * 1024 = 10485760
            // bytes.
            var tamanhoMaximoEmBytes = _configuracoes.TamanhoMaximoDeUpload * 1024 * 1024;
            var extensoesPermitidas = _configuracoes.ExtensoesPermitidasNoUpload.Split(',');

            // The bound is the number of keys that start with "Anexo_", recounted on each pass,
            // while each pass reads the file and key at position i.
            for (var i = 0; i < Request.Files.AllKeys.Count(q => q.StartsWith("Anexo_")); i++)
            {
                // Reset for each file; it stays null if parsing fails before RecuperaAnexo sets
                // it, and such errors are skipped without a message.
                string nomeArquivo = null;
                try
                {
                var arquivo = Request.Files[i];
                if (arquivo == null || arquivo.ContentLength <= 0)
                {
                    continue;
                }

                    // A key "Anexo_12_5" splits into ["Anexo","12","5"], giving idAnexoNecessario
                    // 12 and idAnaliseTecnica 5; "Anexo_12" gives a null second id.
                    var anexoInfo = Request.Files.AllKeys[i].Split('_');
                    var idAnexoNecessario = anexoInfo[1].ToInt32();
                    int? idAnaliseTecnica = anexoInfo.Length >= 3 ? anexoInfo[2].To<int?>() : null;

                var anexo = RecuperaAnexo(arquivo, idAnexoNecessario, idAnaliseTecnica, out nomeArquivo);

                // Size and extension are checked after RecuperaAnexo, so nomeArquivo is known for
                // the error text; a rejected file is not added.
                if (arquivo.ContentLength > tamanhoMaximoEmBytes)
                {
                    throw new ExpectedException($"O tamanho do arquivo é maior que o permitido");
                }

                // nomeArquivo ends in the lowercased extension, and EndsWith is case-sensitive, so
                // configured extensions must match that form.
                if (!extensoesPermitidas.Any(q => nomeArquivo.EndsWith(q)))
                {
                    throw new ExpectedException($"A extensão do arquivo não é permitida");
                }

                    anexo.IdAssociado = idAssociado;
                resultado.Anexos.Add(anexo);
            }
                catch (ExpectedException e)
                {
                    if (nomeArquivo == null)
                    {
                        continue;
                    }

                    // The first error starts from an empty string; later ones are joined with a
                    // newline, e.g. "a.pdf: msg\nb.exe: msg".
                    if (resultado.Erros == null)
                    {
                        resultado.Erros = string.Empty;
                    }
                    else
                    {
                        resultado.Erros += "\n";
                    }

                    resultado.Erros += $"{nomeArquivo}: {e.Message}";
                }
            }

            // Runs with only the files that passed; a failed file does not stop the others.
            await PropostaBLL.AdicionarCodigoDaPropostaNosAnexos(idProposta, resultado.Anexos);

            return resultado;
        }

        private Anexo RecuperaAnexo(HttpPostedFileBase arquivo, int idAnexoNecessario, int? idAnaliseTecnicaMatricula, out string nomeArquivo)
        {
            // Form field names are built from this prefix, e.g. "Anexo_12_" or "Anexo_12_5_", then
            // the field name and the original file name.
            string prefix = $"Anexo_{idAnexoNecessario}_";
            if (idAnaliseTecnicaMatricula != null)
            {
                prefix += $"{idAnaliseTecnicaMatricula}_";
            }
            // For "Laudo.Final.PDF", extension is "pdf" and the base is "Laudo.Final"; a name with
            // no dot becomes all extension with an empty base.
            var parts = arquivo.FileName.Split('.').ToList();
            var extension = parts.Last().ToLower();
            parts.RemoveAt(parts.Count - 1);
            nomeArquivo = Request.Form[prefix + "DescricaoAnexo_" + arquivo.FileName];
            // A description posted for this file replaces the original base name.
            if (nomeArquivo.IsNullOrEmpty())
            {
                nomeArquivo = string.Join(".", parts);
            }

            // Truncate is given 99 minus the extension length, leaving room for the dot and
            // extension within 100 characters.
            nomeArquivo = nomeArquivo.Truncate(99 - extension.Length) + "." + extension;

            var dataEmissao = Request.Form[prefix + "DataEmissao_" + arquivo.FileName].ToDateTimeOrNull();
            var dataVencimento = Request.Form[prefix + "DataVencimento_" + arquivo.FileName].ToDateTimeOrNull();
            var justificativaBacenVencido =
                Request.Form[prefix + "JustificativaBacenVencido_" + arquivo.FileName].IsEmptyThenNull();
            var bytes = arquivo.ToByteArray();
            return new Anexo
            {
                IdAnexoNecessario = idAnexoNecessario,
                Arquivo = new Arquivo { Binario = bytes },
                ContentType = arquivo.ContentType,
                NomeArquivo = nomeArquivo,
                DataCriacao = _data,
                DataEmissao = dataEmissao,
                DataVencimento = dataVencimento,
                JustificativaBacenVencido = justificativaBacenVencido,
                IdAnaliseTecnicaMatricula = idAnaliseTecnicaMatricula
            };
        }

        public ActionResult HeaderProposta(Proposta proposta)
        {
            // Each partial below reloads the full user from _oldContext and hands it to the view
            // through ViewBag.UsuarioCompleto.
            var usuario = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);
            ViewBag.UsuarioCompleto = usuario;
            return PartialView(proposta);
        }

        public ActionResult HeaderFormProposta(Proposta proposta)
        {
            var usuario = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);
            ViewBag.UsuarioCompleto = usuario;
            return PartialView(proposta);
        }

        public ActionResult Menu(Proposta proposta)
        {
            var usuario = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);
            ViewBag.UsuarioCompleto = usuario;
            // The menu view gets the items PropostaBLL.ItensMenu builds from the proposal and this
            // user, not the proposal itself.
            return View(PropostaBLL.ItensMenu(proposta, usuario));
        }
    }
}
