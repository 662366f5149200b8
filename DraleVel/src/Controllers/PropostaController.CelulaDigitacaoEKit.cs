/*
 * Moves a proposal through the digitization cell and kit stages, and serves the kit's attachment,
 * PDF and physical-dossier pages. Each workflow action either runs an action object through
 * CriarAcao/ExecutarAcao, calls a PropostaBLL or KitBLL method, or calls a domain method on an
 * entity loaded from _oldContext. Most then add a Historico row to _context and save it. Two data
 * contexts work side by side: _context commits with SaveChanges and _oldContext commits with
 * SubmitChanges, so a step that touches both makes two separate commits. AJAX actions answer with
 * Json() and report through MensagemInformacao or MensagemErro, while page actions redirect.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Linq;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using System.Web.Mvc;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Avaliacoes;
using ParceiroRural.Domain.CedulasDeProdutorRural;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Kits;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Propostas.Validations;
using DraleVel.Componentes;
using DraleVel.Domain.Digitacao;
using DraleVel.Domain.Excecoes;
using DraleVel.Domain.Propostas;
using DraleVel.Models;
using TelroZa.BLL;
using TelroZa.BLL.Acoes.AcoesDeAnalises;
using TelroZa.BLL.Acoes.AcoesKit;
using TelroZa.Context;
using TelroZa.Helpers;
using TelroZa.ViewModels.DossiesFisicos;
using ParceiroRural.Domain.Context;
using IronBug.DomainValidation;
using PrivatraUtil3;
using Proposta = TelroZa.Context.Proposta;
using Menu = TelroZa.Context.Menu;
using KitAnexo = TelroZa.Context.KitAnexo;
using AnaliseSuregAnexo = TelroZa.Context.AnaliseSuregAnexo;
using AnaliseCelulaDigitacaoAnexo = TelroZa.Context.AnaliseCelulaDigitacaoAnexo;
using Historico = ParceiroRural.Domain.Historicos.Historico;

namespace DraleVel.Controllers
{
    public sealed partial class PropostaController : BaseController
    {
        /// <summary>
        /// Validates with PodeEncaminharParaDigitacao before changing anything, so a rejected
        /// proposal gets a JSON error and no writes.
        /// </summary>
        public async Task<ActionResult> _Aprovar(int id)
        {
            try
            {
                // Both reads use AsNoTracking and First, so an unknown id throws and is turned
                // into the JSON error by the catch below.
                var proposta = _context.Propostas.AsNoTracking().First(q => q.Id == id);
                var usuario = _context.Usuarios.AsNoTracking().First(q => q.Id == Usuario.Id);
                var validacao = new PodeEncaminharParaDigitacao(proposta, usuario).Validate();

                // Every validation message is joined with "<br/>"; two errors "A" and "B" become
                // "A<br/>B" in one message.
                if (!validacao.IsValid)
                {
                    return Json(new JsonData()
                    {
                        Status = false,
                        Message = string.Join("<br/>", validacao.Errors.Select(q => q.Message))
                    });
                }

                // With Suppress, the calls inside run outside any ambient transaction, so each
                // SaveChanges commits on its own and Complete does not roll anything back.
                // AsyncFlowOption.Enabled is required because the scope spans awaits.
                using (var scope = new TransactionScope(TransactionScopeOption.Suppress, TransactionScopeAsyncFlowOption.Enabled))
                {
                    var acao = CriarAcao<AcaoEncaminarParaCelulaDigitacao>(id);
                    // The producer rural note is looked up with the proposal id as its key and
                    // handed to the action before it runs.
                    acao.CedulaDoProdutorRural = await _context.CedulasDeProdutorRural.FindAsync(id);
                    await acao.ExecutarAsync();

                    // Saves the action's changes before _Checkout and before the follow-up actions
                    // that read the proposal again.
                    _context.SaveChanges();
                    _Checkout(id);

                    // Calls this controller's own _CadastroAtualizado action, which adds its own
                    // history row and message; its Json result is discarded.
                    await _CadastroAtualizado(id);
                    // After the cadastre update, an evaluation is generated with Sureg as the
                    // evaluator.
                    _geradorDeAvaliacoes.Gerar(id, Avaliador.Sureg);

                    scope.Complete();
                }

                return Json();
            }
            catch (Exception ex)
            {
                // The same exception message is queued as an error notice and returned in the JSON
                // body.
                MensagemErro(ex.Message);
                return Json(new JsonData()
                {
                    Status = false,
                    Message = ex.Message
                });
            }
        }

        public async Task<ActionResult> AjaxAguardandoRegularizacao(int id)
        {
            // The action runs first; the history row is written only if it completes without
            // throwing.
            await ExecutarAcao<AcaoEncaminharParaRegularizacaoDePendencias>(id);

            _context.Historicos.Add(new Historico()
            {
                IdProposta = id,
                Data = _data,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaRegularizacaoDePendencias
            });
            _context.SaveChanges();

            MensagemInformacao("A proposta foi encaminhada para regularização de pendências");

            return Json();
        }

        public async Task<ActionResult> _DevolverSureg(int id)
        {
            // Sends the proposal back through AcaoDevolverParaSureg, then records it as forwarded
            // to Sureg analysis.
            await ExecutarAcao<AcaoDevolverParaSureg>(id);

            _context.Historicos.Add(new Historico()
            {
                IdProposta = id,
                Data = _data,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaAnaliseDaSureg
            });
            _context.SaveChanges();
            MensagemInformacao("A proposta foi encaminhada para a célula analista/sede com sucesso!");
            return Json();
        }

        public async Task<ActionResult> _CadastroAtualizado(int id)
        {
            // The user comes from _oldContext because PropostaBLL works with that context's user
            // entity; the BLL's returned text becomes the info message.
            var usuario = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);

            MensagemInformacao(await PropostaBLL.CadastroAtualizado(id, usuario));

            _context.Historicos.Add(new Historico()
            {
                IdProposta = id,
                Data = _data,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaInsercaoNaRede
            });
            _context.SaveChanges();

            return Json();
        }

        public ActionResult _OperacaoCadastrada(int id)
        {
            // DeveExistir loads the proposal from _oldContext; the domain method changes it there
            // and SubmitChanges commits before the history row goes to _context.
            var proposta = _oldContext.Propostas.DeveExistir(id);
            var usuario = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);

            proposta.MarcarOperacaoComoCadastrada(usuario);
            _oldContext.SubmitChanges();

            _context.Historicos.Add(new Historico()
            {
                IdProposta = id,
                Data = _data,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaAprovacaoDeCreditoNaRedeColaborativa
            });
            _context.SaveChanges();

            MensagemInformacao("A proposta foi colocada como aguardando a aprovação de crédito!");

            return Json();
        }

        public ActionResult _CreditoAprovado(int id)
        {
            // Same two-commit pattern as _OperacaoCadastrada: domain change in _oldContext first,
            // then history in _context.
            var proposta = _oldContext.Propostas.DeveExistir(id);
            var usuario = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);

            proposta.MarcarCreditoComoAprovado(usuario);
            _oldContext.SubmitChanges();

            MensagemInformacao("A proposta foi encaminhada para a Célula de Formalização!");

            _context.Historicos.Add(new Historico()
            {
                IdProposta = id,
                Data = _data,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaFormalizacao
            });
            _context.SaveChanges();

            return Json();
        }

        public async Task<ActionResult> _LiberarKit(int id)
        {
            var usuario = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);

            // The BLL performs the release; history and the client evaluation follow only if it
            // does not throw.
            await PropostaBLL.LiberarKit(id, usuario);

            MensagemInformacao("Liberação do Kit da proposta realizada com sucesso!");

            _context.Historicos.Add(new Historico()
            {
                IdProposta = id,
                Data = _data,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.KitLiberadoParaImpressao
            });
            _context.SaveChanges();

            // The client evaluation is generated only after the history row is saved.
            _geradorDeAvaliacoes.Gerar(id, Avaliador.Cliente);

            return Json();
        }

        /// <summary>
        /// Builds ViewBag.AnexosSeparados: direct download links for attachments marked to appear
        /// individually in the kit, plus one link per attachment grouping that has at least one
        /// present attachment type.
        /// </summary>
        private void PreencherLinkDeAnexos(Proposta proposta)
        {
            var itensDeMenu = new List<Menu>();
            // Each missing navigation falls back to an empty EntitySet so Union always has a
            // sequence. Union drops duplicates by the default equality of the attachment objects.
            var anexos = proposta.Anexos()
                .Union((proposta.Kit?.KitAnexos ?? new EntitySet<KitAnexo>()).Select(q => q.Anexo))
                .Union((proposta.AnaliseSureg?.AnaliseSuregAnexos ?? new EntitySet<AnaliseSuregAnexo>()).Select(q => q.Anexo))
                .Union((proposta.AnaliseCelulaDigitacao?.AnaliseCelulaDigitacaoAnexos ?? new EntitySet<AnaliseCelulaDigitacaoAnexo>()).Select(q => q.Anexo))
                .ToList();

            if (proposta.PossuiKit() && proposta.Kit.HistoricoKits.Any())
            {
                // Attachments from the kit's history are appended with AddRange, so they are not
                // deduplicated against the list above.
                anexos.AddRange(proposta.Kit.HistoricoKits.SelectMany(h => h.HistoricoKitAnexos).Select(a => a.Anexo));
            }

            foreach (var item in anexos.Where(q => q.AnexoNecessario.ApresentarIndividualmenteNoKit))
            {
                itensDeMenu.Add(new Menu()
                {
                    Descricao = item.AnexoNecessario.Descricao + " - " + item.DescricaoCompleta,
                    Action = "Download",
                    Controller = "Anexo",
                    Id = item.Id,
                    Ordem = item.AnexoNecessario.Ordem
                });
            }

            // Grouping by IdAnexoNecessario and keeping the keys gives the distinct type ids. For
            // example, attachments of types 3, 3 and 7 give [3, 7].
            var idsAnexoNecessariosDosAnexosExistentes = anexos.GroupBy(q => q.IdAnexoNecessario).Select(q => q.Key).ToList();

            // The query runs against _context; a grouping qualifies when any of its required
            // attachment types is in that id list, so each grouping yields one link.
            foreach (var grupo in _context.AgrupamentosDeAnexoNecessario.Where(q => q.AnexosNecessarios.Any(a => idsAnexoNecessariosDosAnexosExistentes.Contains(a.Id))))
            {
                itensDeMenu.Add(new Menu()
                {
                    Descricao = grupo.Nome,
                    Action = "DownloadDoAgrupamento",
                    Controller = "Anexo",
                    QueryString = $"?IdProposta={proposta.Id}&IdAgrupamentoDoAnexoNecessario={grupo.Id}",
                    Ordem = grupo.Ordem
                });
            }

            // OrderBy is lazy and runs when the view enumerates it. Because the sort is stable, on
            // equal Ordem the individual links stay ahead of the grouping links.
            ViewBag.AnexosSeparados = itensDeMenu.OrderBy(q => q.Ordem);
        }

        /// <summary>
        /// The kit's attachments page, where its POST below returns: one file per active kit attachment, then the signed kit.
        /// </summary>
        public ActionResult Kit(int id)
        {
            // Lists only active required attachments whose place of use is the kit, sorted by
            // description, for the page's upload fields.
            ViewBag.AnexosDoKit = _context.AnexosNecessarios.Where(q => q.Ativo && q.LocalUso == ParceiroRural.Domain.AnexosNecessarios.Enums.LocalDeUso.Kit).OrderBy(q => q.Descricao).ToList();

            return View(_context.Propostas.First(q => q.Id == id));
        }

        [HttpPost]
        public async Task<ActionResult> Kit(Proposta proposta)
        {
            try
            {
                // RecuperarAnexos yields the accepted files in Anexos and any problems in Erros.
                // Valid files are saved even when Erros is set.
                var resultado = await RecuperarAnexos(proposta.Id);

                var anexoDocumentoDigitalizado = Request.Files["Anexo"];
                // The signed document counts as sent only when the "Anexo" field exists and has
                // content.
                var anexoEnviado = anexoDocumentoDigitalizado != null && anexoDocumentoDigitalizado.ContentLength > 0;
                var usuario = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);

                // Kit attachments and the AnexosAlterados history are written only when at least
                // one file was accepted.
                if (resultado.Anexos.Any())
                {
                    await KitBLL.Salvar(proposta.Id, resultado.Anexos, usuario);
                    _context.Historicos.Add(new Historico()
                    {
                        IdProposta = proposta.Id,
                        Data = _data,
                        IdUsuario = Usuario.Id,
                        AcaoDaProposta = AcaoDaProposta.AnexosAlterados
                    });
                    _context.SaveChanges();
                }

                // The signed scan is stored only when the proposal reports its kit as concluded;
                // otherwise the upload is ignored without a message.
                if (PropostaBLL.DeveExistirProposta(proposta.Id).EstaComKitConcluido() && anexoEnviado)
                {
                    await KitBLL.SalvarDocumentoDigitalizado(
                        proposta.Id,
                        ImageHelper.ToByteArray(anexoDocumentoDigitalizado),
                        anexoDocumentoDigitalizado.ContentType,
                        anexoDocumentoDigitalizado.FileName
                    );
                }

                if (resultado.Erros != null)
                {
                    MensagemErro(resultado.Erros);
                }
            }
            catch (ExpectedException ex)
            {
                MensagemErro(ex);
            }

            // Success or error, the user returns to the kit page, where queued messages are shown.
            return RedirectToAction("Kit", new { id = proposta.Id });
        }

        public async Task<ActionResult> BaixarKit(int id)
        {
            var proposta = _context.Propostas.First(q => q.Id == id);
            var kit = proposta.Kit;

            // Without a kit there is nothing to generate, so the user is sent to the dashboard
            // with an error.
            if (kit == null)
            {
                MensagemErro("Kit ainda não foi gerado");
                return RedirecionarParaDashboard();
            }

            // The kit counts as pending when it was never printed or the status is KitLiberado. A
            // kit printed earlier but back in KitLiberado is still pending.
            var kitPendenteDeImpressao = !kit.DataImpresso.HasValue || proposta.Status == StatusDaProposta.KitLiberado;

            try
            {
                var usuario = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);
                var response = await PropostaBLL.GerarKit(id, usuario);

                // The status changes to awaiting signature only on a pending download and only
                // when PreFormalisticaBndes is present. The proposal is tracked by _context, so
                // SaveChanges persists the status too.
                if (kitPendenteDeImpressao && proposta.PreFormalisticaBndes != null)
                {
                    proposta.DataDoUltimoStatus = _data;
                    proposta.Status = StatusDaProposta.KitPendenteDeAssinatura;
                    _context.Historicos.Add(new Historico()
                    {
                        IdProposta = id,
                        Data = _data,
                        IdUsuario = usuario.Id,
                        AcaoDaProposta = AcaoDaProposta.LiberacaoDoKitManual
                    });
                    _context.SaveChanges();
                }

                return PdfFile(response, $"Kit da proposta {id}.pdf");
            }
            catch (ExpectedException ex)
            {
                MensagemErro(ex);
            }

            // Reached only after an ExpectedException; the message is queued and the user goes to
            // Index.
            return RedirectToAction("Index");
        }

        public ActionResult ImprimirCedulaDoProdutorRural(int id)
        {
            try
            {
                // For id 42 the download is named "Proposta 42 - CPR.pdf".
                var nomeDoArquivo = $"Proposta {id} - CPR.pdf";
                var arquivo = _geradorDeRelatorioDaCedulaDoProdutorRural.Gerar(id);

                return PdfFile(arquivo, nomeDoArquivo);
            }
            catch(ExpectedException ex)
            {
                MensagemErro(ex);
            }

            // On an expected generation error, the user is returned to the proposal's Create page.
            return RedirectToAction("Create", new { id });
        }

        public async Task<ActionResult> _ConcluirKit(int id)
        {
            // Concluding and finalizing the kit are separate actions with their own history
            // entries (KitConcluido here, KitFinalizado below).
            await ExecutarAcao<AcaoConcluirKit>(id);

            MensagemInformacao("O kit da proposta foi concluído com sucesso!");

            _context.Historicos.Add(new Historico()
            {
                IdProposta = id,
                Data = _data,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.KitConcluido
            });
            _context.SaveChanges();

            return Json();
        }

        public async Task<ActionResult> _FinalizarKit(int id)
        {
            await ExecutarAcao<AcaoFinalizarKit>(id);

            MensagemInformacao("O Kit da proposta foi finalizado com sucesso!");

            _context.Historicos.Add(new Historico()
            {
                IdProposta = id,
                Data = _data,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.KitFinalizado
            });
            _context.SaveChanges();

            return Json();
        }

        public ActionResult EnvioDossieFisico(int id)
        {
            // Non-collaborators are redirected before any data is loaded.
            if (!Usuario.EColaborador)
            {
                return RedirecionarParaDashboard();
            }

            var usuario = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);
            var proposta = PropostaBLL.DeveExistirProposta(id);

            // The proposal decides, per collaborator, whether the dossier shipment can be
            // reported; otherwise the user goes back to the dashboard.
            if (!proposta.PodeInformarEnvioDoDossieFisico(usuario.Colaborador))
            {
                return RedirecionarParaDashboard();
            }

            ViewBag.UsuarioCompleto = usuario;
            return View(proposta);
        }

        [HttpPost]
        public async Task<ActionResult> EnvioDossieFisico(EnvioDossieFisicoViewModel viewModel)
        {
            // The POST repeats both checks from the GET, so the save runs only under the same
            // conditions.
            if (!Usuario.EColaborador)
            {
                return RedirecionarParaDashboard();
            }

            var usuario = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);
            var proposta = PropostaBLL.DeveExistirProposta(viewModel.IdProposta);

            if (!proposta.PodeInformarEnvioDoDossieFisico(usuario.Colaborador))
            {
                return RedirecionarParaDashboard();
            }

            // The view model saves itself with the loaded user; the redirect back to the GET
            // reloads the page after the save.
            await viewModel.Salvar(usuario);
            return RedirectToAction("EnvioDossieFisico", new { id = viewModel.IdProposta });
        }
    }
}
