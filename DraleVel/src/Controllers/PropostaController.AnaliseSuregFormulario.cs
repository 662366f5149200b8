/*
 * Builds the SUREG analysis form for a proposal and renders it. The access check goes through the
 * business layer first; the same proposal is then read again from the newer context. The action
 * fills ViewBag with lookup lists, preselected values, associate records and one production-system
 * dropdown per system type. It also seeds default signatories when the analysis has none. An
 * ExpectedException raised anywhere in the try block shows an error message and redirects to Index
 * instead of rendering the view.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using IronBug.DomainValidation;
using IronBug.Mappers;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.Assinantes.Enums;
using ParceiroRural.Domain.CedulasDeProdutorRural;
using ParceiroRural.Domain.Finalidades;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.MundoAtual;
using ParceiroRural.Domain.MotivosDeDevolucao;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Validations;
using ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.AnalisesDaSureg;
using ParceiroRural.Domain.ViewModels.Propostas;
using Serilog;
using DraleVel;
using DraleVel.Componentes;
using DraleVel.Controllers;
using DraleVel.Domain.Excecoes;
using DraleVel.Domain.Propostas;
using DraleVel.Enumeradores;
using DraleVel.Models;

namespace DraleVel.Controllers
{
    public sealed partial class PropostaController : BaseController
    {
        public ActionResult AnaliseSureg(int id)
        {
            try
            {
                // First throws InvalidOperationException when no row matches, and only
                // ExpectedException is caught below, so a missing user propagates rather than
                // redirecting.
                var usuario   = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);
                // Any ExpectedException raised by this access check is caught below, so a denied
                // proposal ends in the redirect to Index.
                var proposta  = TelroZa.BLL.PropostaBLL.ValidarSePodeAcessarAnaliseSureg(id, usuario);
                // A second load of the same proposal by Id from the newer context. It feeds the
                // planting and harvest dates, the CPR flag, the payment-capacity flag, the
                // property description and the registration validation.
                var propostaE = _context.Propostas.First(q => q.Id == proposta.Id);

                // Starts empty, so a proposal that is not directed passes an empty array to
                // ListarStatusAnexo.
                DraleVel.Enumeradores.StatusAnexo[]? anexosEnum = [];

                if (proposta.Direcionada()) anexosEnum = [StatusAnexo.DesatualizadoOuDivergenteComDigitacao, StatusAnexo.Divergente];

                ViewBag.Campos = _oldContext.Campos.Where(q => q.Ativo);

                ViewBag.Instrucoes = TelroZa.BLL.ConfiguracaoBLL.InstrucoesParaSureg();

                ViewBag.StatusAnexo = TelroZa.BLL.ConfiguracaoPrioridadeAnaliseBLL.ListarStatusAnexo(anexosEnum);

                ViewBag.AnexosNecessarios = proposta.AnexosNecessariosParaAnalise();

                ViewBag.LocaisDeUsoAgrupado = TelroZa.BLL.AnaliseSuregBLL.AgruparAnexosPorLocalDeUso(proposta);

                ViewBag.TiposPendencias = PrivatraUtil3.SelectListItemHelper.ToListItems(TelroZa.BLL.TipoPendenciaBLL.Listar(), c => new { c.Id, c.Descricao }, null);

                // The selected value comes from the existing analysis, and null is passed when the
                // proposal has no analysis yet.
                ViewBag.TiposDeSeguro = PrivatraUtil3.SelectListItemHelper.ToListItems(_oldContext.TipoDeSeguros, c => new { c.Id, c.Nome }, proposta.AnaliseSureg?.IdTipoDeSeguro);

                ViewBag.TiposDeInstrumentoDeCredito = PrivatraUtil3.SelectListItemHelper.ToListItems(_oldContext.TipoDeInstrumentoDeCreditos, c => new { c.Id, c.Descricao }, proposta.AnaliseSureg?.IdTipoDeInstrumentoDeCredito);

                ViewBag.Empreendimentos = PrivatraUtil3.SelectListItemHelper.ToListItems(_oldContext.Empreendimentos.OrderBy(q => q.Nome), c => new { c.Id, c.Nome }, proposta.AnaliseSureg?.IdEmpreendimento);

                ViewBag.RegimesDeCriacao = _oldContext.RegimeDeCriacaos.Map().To<IEnumerable<RegimeDeCriacaoViewModel>>();

                ViewBag.MotivosAnexo = TelroZa.BLL.MotivoAnexoBLL.Listar().Map().To<IEnumerable<MotivoAnexoViewModel>>().ToList();

                ViewBag.AnexosNecessariosDaCelulaDeDigitacao = TelroZa.BLL.AnaliseCelulaDigitacaoBLL.AnexosNecessarios();

                // FirstOrDefault leaves this null when the checking account has no record, so the
                // view must handle a missing value; the same holds for the next lookup.
                ViewBag.ChequesDevolvidos = _oldContext.ChequeDevolvidos.FirstOrDefault(q => q.ContaCorrente == proposta.Associado.ContaCorrente);

                ViewBag.AssociadoMundoAtual = _oldContext.AssociadoMundoAtuals.FirstOrDefault(q => q.ContaCorrente == proposta.Associado.ContaCorrente);

                // Falls back to 0 when there is no analysis or no stored periodicity, so the cast
                // yields whichever Periodicidade member has value 0.
                ViewBag.PeriodicidadeDasParcelas = PrivatraUtil3.EnumHelper.ToListItems((Periodicidade)(proposta.AnaliseSureg?.PeriodicidadeDasParcelas ?? 0));

                ViewBag.TiposDeAssinante = PrivatraUtil3.EnumHelper.ToListItems<TipoDeAssinante>();

                // Both socio-environmental lookups match on the associate's document and are null
                // when no record exists.
                ViewBag.AssociadoSocioambientalElegivel = _context.AssociadosSocioambientalElegiveis.FirstOrDefault(q => q.Documento == proposta.Associado.Documento);

                ViewBag.AssociadoSocioambientalEmbargado = _context.AssociadosSocioambientalEmbargados.FirstOrDefault(q => q.Documento == proposta.Associado.Documento);

                ViewBag.CedulaDoProdutorRural = CedulaDoProdutorRuralRequestHelper.Carregar(proposta.Id, _context);
                ViewBag.IdTipoDeSolo = new SelectList(_context.TiposDeSolo, "Id", "Nome", proposta.IdTipoDeSolo);
                ViewBag.IdTipoDeAdDoSolo = new SelectList(_context.TiposDeAdDoSolo, "Id", "Nome", proposta.IdTipoDeAdDoSolo);
                ViewBag.IdTipoDeCultivar = new SelectList(_context.TiposDeCultivar, "Id", "Nome", proposta.IdTipoDeCultivar);
                ViewBag.IdTipoDeManejo = new SelectList(_context.TiposDeManejo, "Id", "Nome", proposta.IdTipoDeManejo);
                ViewBag.IdIndexadorDeJuros = new SelectList(_context.IndexadoresDeJuros, "Id", "Descricao", proposta.IdIndexadorDeJuros);
                ViewBag.ImoveisBeneficiados = _geradorDeTextoDaAnalise.GerarDescricaoDoImovelBeneficiado(propostaE);
                // No selected value is given, so no return reason starts preselected.
                ViewBag.MotivosDeDevolucao = new SelectList(_context.MotivosDeDevolucao.OrderBy(q => q.Nome), "Id", "Nome");

                // The message is set only when validation fails; otherwise
                // ViewBag.MensagemDeErroEmMatriculas is never assigned and reads as null in the
                // view.
                if (!ValidationHelper.ValidateStopWhenError(new TemProblemasParaCorrigirNaMatricula(propostaE, _context), out var erros))
                {
                    ViewBag.MensagemDeErroEmMatriculas = erros;
                }

                ViewBag.FasesDeProducaoDaCpr = IronBug.Helpers.EnumHelper.ToViewModel<FaseDeProducaoDaCedulaDoProdutorRural>();

                ViewBag.RegimesDeCriacaoDaCpr = IronBug.Helpers.EnumHelper.ToViewModel<RegimeDeCriacaoDaCedulaDoProdutorRural>();

                ViewBag.TiposDeOvosDaCpr = IronBug.Helpers.EnumHelper.ToViewModel<TipoDeOvoDaCedulaDoProdutorRural>();

                ViewBag.GruposDaCulturaDaCpr = IronBug.Helpers.EnumHelper.ToViewModel<GrupoDaCulturaDaCedulaDoProdutorRural>();

                ViewBag.DataInicialDePlantio = propostaE.DataInicialDePlantio;

                ViewBag.DataFinalDePlantio = propostaE.DataFinalDePlantio;

                ViewBag.DataInicialDeColheita = propostaE.DataInicialDeColheita;

                ViewBag.DataFinalDeColheita = propostaE.DataFinalDeColheita;

                ViewBag.EhCedulaDeProdutorRuralJuridica = propostaE.TipoDeEmprestimo.CedulaDeProdutorRuralJuridica;

                // Only purposes belonging to the proposal's loan type are offered.
                ViewBag.IdFinalidade = new SelectList(_context.Finalidades.Where(q => q.IdTipoEmprestimo == proposta.IdTipoEmprestimo).OrderBy(q => q.Nome), "Id", "Nome", proposta.IdFinalidade);

                // Defaults to false when the proposal has no payment-capacity record.
                ViewBag.BacenDaCapagPreenchidoAutomaticamente = propostaE.CapacidadeDePagamento?.BacenPreenchidoAutomaticamente ?? false;

                CarregarEncargos(proposta);

                // The proposal's own culture wins; otherwise the subculture's culture is used.
                // When both are null the block below is skipped and ViewBag.SistemasDeProducao is
                // never set.
                var tipoDeCultura = proposta.TipoCultura ?? proposta.TipoSubcultura?.TipoCultura;

                if (tipoDeCultura is not null)
                {
                    // Keeps only production systems linked to this culture, across all types; the
                    // loop below splits them by type.
                    var todosSistemas = _oldContext.SistemaDeProducaos.Where(q => q.CulturaSistemaDeProducaos.Select(c => c.IdTipoCultura).Contains(tipoDeCultura.Id)).ToList();

                    var sistemaDeProducaoRequest = new List<SistemaDeProducaoRequest>();

                    // Saved selections are filtered by comparing IdAnaliseSureg with the
                    // proposal's Id.
                    var sistemasDeProducao = _oldContext.AnaliseSuregSistemaDeProducaos.Where(q => q.IdAnaliseSureg == proposta.Id).ToList();

                    // Each value of _tiposDeSistemaDeProducaoEnum produces one dropdown with a
                    // blank first option.
                    foreach (var tipoDeSistemaDeProducao in _tiposDeSistemaDeProducaoEnum)
                    {
                        var sistemasDeProducaoDeAcordoComOTipo = todosSistemas.Where(q => q.Tipo == (int)tipoDeSistemaDeProducao).ToList();

                        var itens = new List<SelectListItem>();

                        // The blank option is selected only when no saved selection has this type.
                        // For example, a saved system of type 2 leaves the blank unselected in the
                        // type 2 list and selects that system, while lists for other types keep
                        // the blank selected.
                        var selected = !sistemasDeProducao.Join(todosSistemas, a => a.IdSistemaDeProducao, s => s.Id, (a, s) => new { a, s }).Where(a => a.s.Tipo == (int)tipoDeSistemaDeProducao).Select(a => a.a).Any();

                        itens.Add(new SelectListItem { Text = "", Value = "", Selected = selected });

                        foreach (var sistema in sistemasDeProducaoDeAcordoComOTipo)
                        {
                            itens.Add(new SelectListItem { Text = sistema.Nome, Value = sistema.Id.ToString(), Selected = sistemasDeProducao.Any(q => q.IdSistemaDeProducao == sistema.Id) });
                        }

                        // The enum member name becomes the field name and its description becomes
                        // the label shown.
                        sistemaDeProducaoRequest.Add(new SistemaDeProducaoRequest
                        {
                            Name = tipoDeSistemaDeProducao.ToString(),
                            Label = PrivatraUtil3.EnumHelper.Description(tipoDeSistemaDeProducao),
                            Itens = itens
                        });
                    }

                    ViewBag.SistemasDeProducao = sistemaDeProducaoRequest;
                }

                ViewBag.UsuarioCompleto = usuario;

                // When an analysis exists with no signatories, defaults are added before
                // rendering: the associate as type 1, each guarantor as type 2 and the agronomist
                // as type 3.
                if (proposta.AnaliseSureg is not null && !proposta.AnaliseSureg.Assinantes.Any())
                {
                    proposta.AnaliseSureg.Assinantes.Add(new TelroZa.Context.Assinante { Nome = proposta.Associado.Nome, Telefone = proposta.Associado.Telefone, Tipo = 1 });

                    // A guarantor's phone comes from its linked associate and is null when there
                    // is none.
                    proposta.AnaliseSureg.Assinantes.AddRange(proposta.Avalistas.Select(q => new TelroZa.Context.Assinante { Nome = q.Nome, Telefone = q.Associado?.Telefone, Tipo = 2 }));

                    // The agronomist's first phone is used, or null when the user has no phones.
                    if (proposta.TecnicoAgronomo is not null)
                        proposta.AnaliseSureg.Assinantes.Add(new TelroZa.Context.Assinante { Nome = proposta.TecnicoAgronomo.Usuario.Nome, Email = proposta.TecnicoAgronomo.Usuario.Email, Telefone = proposta.TecnicoAgronomo.Usuario.Telefones.FirstOrDefault()?.Numero, Tipo = 3 });
                }

                return View(proposta);
            }
            catch (ExpectedException ex)
            {
                // The message is recorded before falling through to the redirect.
                MensagemErro(ex);
            }

            // Reached only from the catch block, because the try block always returns the view.
            return RedirectToAction("Index");
        }
    }
}
