/*
 * Builds the page on which a user analyses one proposta at the Sureg stage. Index loads the
 * proposta with its loan type, culture, collaborator, associate and mortgage data, then checks
 * with PodeAnalisarPropostaNaSureg that the current user may analyse it; if not, it redirects to
 * the dashboard with an error message. Otherwise it gathers the attachments needed for this stage,
 * the recently cancelled propostas that match this one, and the result of the selector. It adds
 * configuration values, enum descriptions and lookup lists read from the context. All of this goes
 * into one anonymous view model passed through ViewBag, while the view's own model is the first
 * item of the selector's result.
 */
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnexosNecessarios;
using IronBug.Helpers;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.ViewModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web.Mvc;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.CamposDinamicos.Enums;
using ParceiroRural.Domain.Gerais.Enums;
using IronBug.DomainValidation;
using ParceiroRural.Domain.Propostas.Validations;
using ParceiroRural.Domain.ViewModels.AnalisesDaSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.CedulasDeProdutorRural;
using ParceiroRural.Domain.SistemasDeProducao.Enums;
using ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural;
using ParceiroRural.Domain.ViewModels.AnexosNecessario;
using ParceiroRural.Domain.ViewModels.TiposDeCulturaDaCedulaDeProdutorRural;
using DateTimeHelper = IronBug.Helpers.DateTimeHelper;

namespace DraleVel.Controllers
{
    /// <summary>
    /// Index is the only public action. The private helpers each build one part of the view model
    /// from the injected context, configuration and listing services.
    /// </summary>
    public sealed class AnaliseSuregController : BaseController
    {
        /// <summary>
        /// Shared by Index and the lookup helpers. Index loads the proposta with change tracking,
        /// while the helpers read with AsNoTracking.
        /// </summary>
        private readonly IParceiroRuralContext _context;
        private readonly IConfiguracoes _configuracoes;
        private readonly IGeradorDeEnumDeStatusDoAnexo _geradorDeEnumDeStatusDeAnexo;
        private readonly ISelecionadorDePropostaNaAnaliseDaSureg _selecionador;
        private readonly IListadorDeAnexosNecessarios _listadorDeAnexosNecessarios;
        private readonly IListadorDeAnexos _listadorDeAnexos;

        /// <summary>
        /// Only stores the dependencies and does not check them for null, so a missing service
        /// fails when it is first used.
        /// </summary>
        public AnaliseSuregController(
            IParceiroRuralContext context,
            IConfiguracoes configuracoes,
            IGeradorDeEnumDeStatusDoAnexo geradorDeEnumDeStatusDeAnexo,
            ISelecionadorDePropostaNaAnaliseDaSureg selecionador,
            IListadorDeAnexosNecessarios listadorDeAnexosNecessarios,
            IListadorDeAnexos listadorDeAnexos)
        {
            _context = context;
            _geradorDeEnumDeStatusDeAnexo = geradorDeEnumDeStatusDeAnexo;
            _selecionador = selecionador;
            _listadorDeAnexosNecessarios = listadorDeAnexosNecessarios;
            _listadorDeAnexos = listadorDeAnexos;
            _configuracoes = configuracoes;
        }

        public ActionResult Index(int id)
        {
            // Both bounds of the 15-day window use Brasilia time, and the comparison includes the
            // time of day. If hoje is the 20th at 10:00, dataInicial is the 5th at 10:00, so a
            // cancellation on the 5th at 09:00 falls outside the window.
            var hoje = DateTimeHelper.HorarioDeBrasilia(DateTime.Now);
            var dataInicial = hoje.AddDays(-15);

            // This builds the query without running it. The same Includes also apply to the
            // duplicate search below, which reuses the query.
            var query = _context.Propostas
                .Include(q => q.AnaliseSureg)
                .Include(q => q.TipoDeEmprestimo)
                .Include(q => q.TipoDeSubcultura.TipoDeCultura)
                .Include(q => q.Colaborador.Usuario)
                .Include(q => q.Associado.UnidadeDeAtendimento.Regiao)
                .Include(q => q.Hipotecas)
                .Include(q => q.Hipotecas.Select(h => h.Matricula.Oficio))
                .Include(q => q.Hipotecas.Select(h => h.Graus))
                .Include(q => q.Hipotecas.Select(h => h.Intervenientes));

            // Runs the query. The entity is tracked because AsNoTracking is not applied here.
            var proposta = query.FirstOrDefault(q => q.Id == id);

            // An unknown id ends the request before any permission check or list building.
            if (proposta is null)
                return RedirectToAction("NotFound", "Error");

            // Finds other propostas from the same associate and loan type, with the same culture
            // or subculture and the same value, that were cancelled inside the window. The
            // proposta itself is excluded by Id. ToList runs the SQL first, so the date is
            // formatted in memory, using the short date pattern of the current thread's culture.
            var queryFilter = query
                .AsNoTracking()
                .Where(q =>
                    q.Id != proposta.Id &&
                    q.IdAssociado == proposta.IdAssociado &&
                    q.IdTipoEmprestimo == proposta.IdTipoEmprestimo &&
                    (q.IdTipoDeCultura == proposta.IdTipoDeCultura || q.IdTipoSubcultura == proposta.IdTipoSubcultura) &&
                    q.Valor == proposta.Valor &&
                    q.Status == StatusDaProposta.Cancelado &&
                    q.DataCancelado != null &&
                    q.DataCancelado >= dataInicial &&
                    q.DataCancelado <= hoje)
                .ToList()
                .Select(q => new { q.Id, DataCancelado = q.DataCancelado.ToShortDateString() });

            // Loads the user entity from the context using the Id of the base controller's
            // Usuario, and passes it to both the permission check and the selector.
            var usuario = _context.Usuarios.Find(Usuario.Id);
            string erro;
            var podeAnalisarPropostaNaSureg = new PodeAnalisarPropostaNaSureg(usuario, proposta);
            // On failure, the text placed in erro is shown and the user goes to the dashboard. No
            // attachments, lists or selector result are built in that case.
            if (!podeAnalisarPropostaNaSureg.ValidateStopWhenError(out erro))
            {
                MensagemDeErro(erro);
                return RedirectToAction("Index", "Dashboard");
            }

            // Materialized once because the same list feeds both Listar and Converter, so the
            // listing service is not enumerated twice.
            var anexosNecessarios = _listadorDeAnexosNecessarios.ParaAnaliseSureg(proposta).ToList();
            // Listar yields pairs whose second item is a collection of anexos. SelectMany flattens
            // these into one list for grouping by local de uso.
            var anexos = _listadorDeAnexos.Listar(proposta, anexosNecessarios).SelectMany(q => q.Item2).ToList();
            var anexosAgrupados = AnexoNecessarioAgrupadoPorLocalDeUsoResponse.Converter(anexosNecessarios, anexos, proposta.Id);

            // The first item becomes the view's model and the view model's Proposta. The second
            // item becomes GrupoEconomico.
            var resultado = _selecionador.Selecionar(proposta, usuario);
            var viewModel = new
            {
                Proposta = resultado.Item1,
                GrupoEconomico = resultado.Item2,
                AnexoNecessarioAgrupadoPorLocalDeUsoResponse = anexosAgrupados,
                Configuracoes = ObterConfiguracoes(),
                PropostasDuplicadas = queryFilter,
                Enums = ObterEnums(proposta),
                Listas = ObterListas(proposta)
            };
            // ViewBag carries the formatted version, the anonymous view model and the Sureg
            // instructions alongside the typed model.
            ViewBag.VersaoFormatada = proposta.VersaoFormatada();
            ViewBag.ViewModel = viewModel;
            ViewBag.Instrucoes = _configuracoes.InstrucoesParaSureg;
            // The view receives the proposta chosen by the selector, not necessarily the entity
            // loaded above.
            return View(viewModel.Proposta);
        }

        /// <summary>
        /// Exposes only the minimum justification grade for guarantees from the configuration.
        /// </summary>
        private object ObterConfiguracoes()
        {
            return new
            {
                GrauMinimoDeJustificativa = _configuracoes.GrauMinimoDeJustificativaDaGarantia
            };
        }

        /// <summary>
        /// Each entry turns an enum into its view form through EnumHelper. StatusAnexos is the only
        /// entry that depends on the proposta.
        /// </summary>
        private object ObterEnums(Proposta proposta)
        {
            return new
            {
                LocalDeUso = EnumHelper.ToViewModel<LocalDeUso>(),
                TipoDeCampo = EnumHelper.ToViewModel<TipoDeCampo>(),
                TipoDeRecurso = EnumHelper.ToViewModel<TipoDeRecurso>(),
                SituacaoDeAprovacaoDoBacen = EnumHelper.ToViewModel<SituacaoDeAprovacaoDoBacenDesconsiderado>(),
                FaseDeProducao = EnumHelper.ToViewModel<FaseDeProducaoDaCedulaDoProdutorRural>(),
                RegimeDeCriacao = EnumHelper.ToViewModel<RegimeDeCriacaoDaCedulaDoProdutorRural>(),
                TipoDeOvo = EnumHelper.ToViewModel<TipoDeOvoDaCedulaDoProdutorRural>(),
                GrupoDaCultura = EnumHelper.ToViewModel<GrupoDaCulturaDaCedulaDoProdutorRural>(),
                PassivelDeRenovacaoSimplificada = EnumHelper.ToViewModel<PassivelDeRenovacaoSimplificada>(),
                TipoDeSistemaDeProducao = EnumHelper.ToViewModel<TipoDeSistemaDeProducao>(),
                PassivelDeSeguro = EnumHelper.ToViewModel<PassivelDeSeguro>(),
                Periodicidade = EnumHelper.ToViewModel<Periodicidade>(),
                TipoDeAssinante = EnumHelper.ToViewModel<ParceiroRural.Domain.Assinantes.Enums.TipoDeAssinante>(),
                TipoDeMatricula = EnumHelper.ToViewModel<ParceiroRural.Domain.AnalisesTecnica.Enums.TipoDeMatricula>(),
                StatusAnexos = ObterStatusDosAnexos(proposta),
            };
        }


        /// <summary>
        /// Most entries run their query here through ToArray or ToList. AnexosNecessarios and
        /// TiposDeCulturaDaCedulaDoProdutorRural return projections over their results that are
        /// enumerated later, when the view reads them.
        /// </summary>
        private object ObterListas(Proposta proposta)
        {
            return new
            {
                AnexosNecessarios = ObterAnexosNecessarios(proposta),
                CamposDeAnexosNecessarios = ObterCamposDeAnexosNecessarios(),
                MotivosDeAnexos = ObterMotivosDeAnexos(),
                TiposDePendencia = ObterTiposDePendencia(),
                IndexadoresDeJuros = ObterIndexadoresDeJuros(),
                Finalidades = ObterFinalidades(),
                Empreendimentos = ObterEmpreendimentos(),
                RegimesDeCriacao = ObterRegimesDeCriacao(),
                SistemasDeProducao = ObterSistemasDeProducao(),
                TiposDeSeguro = ObterTiposDeSeguro(),
                TiposDeInstrumentoDeCredito = ObterTiposDeInstrumentoDeCredito(),
                TiposDeSolo = _context.TiposDeSolo.ToDropdown(),
                TiposDeAdDoSolo = _context.TiposDeAdDoSolo.ToDropdown(),
                TiposDeCultivar = _context.TiposDeCultivar.ToDropdown(),
                TiposDeManejo = _context.TiposDeManejo.ToDropdown(),
                TiposDeCulturaDaCedulaDoProdutorRural = ObterTiposDeCulturaDaCedulaDoProdutorRural(),
            };
        }

        /// <summary>
        /// Combines the attachments required for the proposta with those for the technical
        /// analysis. Union drops items present in both, and only Id, Descricao and LocalUso reach
        /// the view.
        /// </summary>
        private IEnumerable ObterAnexosNecessarios(Proposta proposta)
        {
            var anexosNecessarios = _listadorDeAnexosNecessarios.ParaProposta(proposta)
                .Union(_listadorDeAnexosNecessarios.ParaAnaliseTecnica(proposta));

            return anexosNecessarios.Select(q => new
            {
                q.Id,
                q.Descricao,
                q.LocalUso
            });
        }

        /// <summary>
        /// Only active campos are returned. ToList runs before Select because the conversion is a
        /// method call done in memory, not in SQL.
        /// </summary>
        private IEnumerable<CampoViewModel> ObterCamposDeAnexosNecessarios()
        {
            return _context.Campos
                .AsNoTracking()
                .Where(c => c.Ativo)
                .ToList()
                .Select(CampoViewModel.Converter);
        }

        private object ObterStatusDosAnexos(Proposta proposta)
        {
            return _geradorDeEnumDeStatusDeAnexo.GerarParaAnalise(proposta);
        }


        /// <summary>
        /// Sorting by Descricao happens in SQL and the conversion happens in memory after ToArray.
        /// The next three helpers follow the same pattern.
        /// </summary>
        private IEnumerable<MotivoAnexoViewModel> ObterMotivosDeAnexos()
        {
            return _context.MotivosAnexo
                .AsNoTracking()
                .OrderBy(m => m.Descricao)
                .ToArray()
                .Select(MotivoAnexoViewModel.Converter);
        }

        private IEnumerable<TipoDePendenciaViewModel> ObterTiposDePendencia()
        {
            return _context.TiposDePendencia
                .AsNoTracking()
                .OrderBy(m => m.Descricao)
                .ToArray()
                .Select(TipoDePendenciaViewModel.Converter);
        }

        private IEnumerable<IndexadorDeJurosViewModel> ObterIndexadoresDeJuros()
        {
            return _context.IndexadoresDeJuros
                .AsNoTracking()
                .OrderBy(i => i.Descricao)
                .ToArray()
                .Select(IndexadorDeJurosViewModel.Converter);
        }

        /// <summary>
        /// Finalidades are ordered by Nome instead of Descricao.
        /// </summary>
        private IEnumerable<FinalidadeViewModel> ObterFinalidades()
        {
            return _context.Finalidades
                .AsNoTracking()
                .OrderBy(q => q.Nome)
                .ToArray()
                .Select(FinalidadeViewModel.Conveter);
        }

        /// <summary>
        /// Keeps types that are active and not excluded, and loads UnidadeDeMedida for the
        /// conversion. Ordering by Nome happens in memory on the converted items, not in SQL.
        /// </summary>
        private IEnumerable ObterTiposDeCulturaDaCedulaDoProdutorRural()
        {
            return _context.TiposDeCulturaDaCedulaDeProdutorRural
                .AsNoTracking()
                .Include(q => q.UnidadeDeMedida)
                .Where(q => q.Ativo && !q.Excluido)
                .ToList()
                .Select(q => TipoDeCulturaDaCedulaDoProdutorRuralViewModel.Converter(q, false))
                .OrderBy(q => q.Nome);
        }

        /// <summary>
        /// The projection runs in SQL, so only Id and Nome are fetched, in name order.
        /// </summary>
        private IEnumerable ObterEmpreendimentos()
        {
            return _context.Empreendimentos
                .AsNoTracking()
                .OrderBy(e => e.Nome)
                .Select(e => new
                {
                    e.Id,
                    e.Nome
                })
                .ToArray();
        }

        /// <summary>
        /// No ordering is applied, so the list follows the order in which the database returns
        /// rows.
        /// </summary>
        private IEnumerable ObterRegimesDeCriacao()
        {
            return _context.RegimesDeCricao
                .AsNoTracking()
                .Select(r => new { r.Id, r.Nome })
                .ToArray();
        }

        /// <summary>
        /// Keeps only systems linked to at least one culture.
        /// </summary>
        private IEnumerable ObterSistemasDeProducao()
        {
            var query = _context.SistemasDeProducao
                .Include(q => q.TiposDeCultura)
                .AsNoTracking()
                .Where(s => s.TiposDeCultura.Any());

            // Each item carries the Ids of its linked cultures next to its own Id, Tipo and Nome.
            return query
                .Select(s => new
                {
                    s.Id,
                    s.Tipo,
                    s.Nome,
                    IdsTiposDeCultura = s.TiposDeCultura.Select(t => t.Id)
                })
                .ToArray();
        }

        /// <summary>
        /// Unordered Id and Nome pairs.
        /// </summary>
        private IEnumerable ObterTiposDeSeguro()
        {
            return _context.TiposDeSeguro
                .AsNoTracking()
                .Select(t => new { t.Id, t.Nome })
                .ToArray();
        }

        /// <summary>
        /// Unordered Id and Descricao pairs.
        /// </summary>
        private IEnumerable ObterTiposDeInstrumentoDeCredito()
        {
            return _context.TiposDeInstrumentoDeCredito
                .AsNoTracking()
                .Select(t => new { t.Id, t.Descricao })
                .ToArray();
        }
    }
}
