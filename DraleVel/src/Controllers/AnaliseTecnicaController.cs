/*
 * Serves the technical-analysis screen for a rural credit proposal, plus a diagnostic view that
 * checks registered land plots for overlapping financing. Create loads the logged-in user and the
 * proposal and checks access with PodeAcessarAnaliseTecnica. It then packs the analysis data,
 * breeding regimes, required attachments, attachment statuses and history into ViewBag for the
 * view. Debug adds up the area financed on each matrícula, first within the proposal and then
 * across other proposals whose planting-to-harvest periods intersect. It compares each sum with
 * the matrícula's total area and returns the findings as a list of text messages.
 */
using System.Web.Mvc;
using System.Linq;
using ParceiroRural.Domain.Contas;
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesTecnica.Validations;
using System.Collections.Generic;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Anexos;
using System.Data.Entity;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using System;
using IronBug.Helpers;

namespace DraleVel.Controllers
{
    public sealed class AnaliseTecnicaController : BaseController
    {
        private readonly IParceiroRuralContext _context;
        private readonly IConfiguracoes _configuracoes;
        private readonly IListadorDeAnexosNecessarios _listadorDeAnexosNecessarios;
        private readonly IGeradorDeHistorico _geradorDeHistorico;
        private readonly IGeradorDeEnumDeStatusDoAnexo _geradorDeEnumDeStatusDeAnexo;

        public AnaliseTecnicaController(IParceiroRuralContext context,
                                        IConfiguracoes configuracoes,
                                        IListadorDeAnexosNecessarios listadorDeAnexosNecessarios,
                                        IGeradorDeHistorico geradorDeHistorico,
                                        IGeradorDeEnumDeStatusDoAnexo geradorDeEnumDeStatusDeAnexo)
        {
            _context = context;
            _configuracoes = configuracoes;
            _listadorDeAnexosNecessarios = listadorDeAnexosNecessarios;
            _geradorDeHistorico = geradorDeHistorico;
            _geradorDeEnumDeStatusDeAnexo = geradorDeEnumDeStatusDeAnexo;
        }

        /// <summary>
        /// The id is the proposal Id, and the full user record is read from the context by the Id
        /// of the logged-in Usuario.
        /// </summary>
        public ActionResult Create(int id)
        {
            var usuario = _context.Usuarios
                .FirstOrDefault(q => q.Id == Usuario.Id);
            // The Include calls load the analysis, proposal data and technician in the same query,
            // and AsNoTracking keeps the entities out of the change tracker, since this action
            // only reads.
            var proposta = _context.Propostas
                .Include(q => q.AnaliseTecnica)
                .Include(q => q.DadosDaProposta)
                .Include(q => q.TecnicoAgronomo)
                .AsNoTracking()
                .FirstOrDefault(q => q.Id == id);
            var analiseTecnica = proposta?.AnaliseTecnica;

            var anexosNecessarios = _listadorDeAnexosNecessarios.ParaAnaliseTecnica(proposta).Select(a => a.Id).ToArray();

            // A missing proposal and a failed access check both end the same way: an error message
            // and a redirect to the dashboard.
            if (proposta == null)
            {
                MensagemDeErro("Essa proposta não existe!");
                return RedirecionarParaDashboard();
            }

            // When access is denied, the message shown to the user comes from the validation
            // result.
            var resultPodeAcessar = new PodeAcessarAnaliseTecnica(proposta, usuario).ValidateStopWhenError();
            if (!resultPodeAcessar.IsValid)
            {
                MensagemDeErro(resultPodeAcessar.Message);
                return RedirecionarParaDashboard();
            }

            // Each regime is projected to its id, name and animals per hectare, so only these
            // three values reach the JSON.
            var regimes = (from q in _context.RegimesDeCricao
                select new
                {
                    Id = q.Id,
                    Nome = q.Nome,
                    AnimaisPorHectare = q.AnimaisPorHectare
                }).ToList();

            ViewBag.Instrucoes = _configuracoes.InstrucoesParaAnaliseTecnica;
            ViewBag.UsuarioCompleto = usuario;
            // When an analysis already exists, its view model is used; otherwise a new one is
            // built from the proposal. The object casts give both sides of ?? a common type, and
            // do the same for the history items.
            ViewBag.Json = new
            {
                Id = id,
                AnaliseTecnica = (object)analiseTecnica?.ToViewModel() ?? proposta.ToAnaliseTecnicaViewModel(),
                PorcentagemAstec = _configuracoes.PorcentagemParaValorAstec,
                Anexos = new[] { LocalDeUso.AnaliseTecnica},
                Regimes = regimes,
                AnexosNecessarios = anexosNecessarios,
                StatusAnexos = (object)_geradorDeEnumDeStatusDeAnexo.Gerar(),
                Historico = _geradorDeHistorico.Gerar(proposta.Id, Usuario.Id).Select(h => (object)h.ConverterParaAnonimo())
            };

            return View(proposta);
        }


        /// <summary>
        /// The view receives a list of messages, and an empty array means there was nothing to
        /// check.
        /// </summary>
        public ActionResult Debug(int id)
        {
            // First throws when no proposal has this id, unlike the FirstOrDefault used in Create.
            var proposta = _context.Propostas.First(q => q.Id == id);
            // The check is skipped when the Sureg analysis already has an overlap opinion, when
            // the culture or subculture type is missing, or when the culture does not ask for a
            // planting date.
            if (!string.IsNullOrWhiteSpace(proposta.AnaliseSureg?.ParecerParaSobreposicaoDeArea))
            {
                return View(Array.Empty<string>());
            }

            if (proposta.TipoDeSubcultura == null)
            {
                return View(Array.Empty<string>());
            }

            if (proposta.TipoDeCultura == null)
            {
                return View(Array.Empty<string>());
            }

            if ((proposta.TipoDeCultura ?? proposta.TipoDeSubcultura?.TipoDeCultura)?.SolicitarDataPlantio == false)
            {
                return View(Array.Empty<string>());
            }

            // Once planting dates are required, missing or pre-2000 dates stop the action with an
            // exception whose message is meant for the user.
            if (proposta.DataInicialDePlantio == null || proposta.DataFinalDeColheita == null)
            {
                throw new Exception("Possível sobreposição, data de plantio e colheita não fornecidos, fale com seu coordenador");
            }

            if (proposta.DataInicialDePlantio.Value.Year < 2000)
            {
                throw new Exception($"A data de plantio {proposta.DataInicialDePlantio.ToShortDateString()} é inválida");
            }
            
            if (proposta.DataFinalDeColheita.Value.Year < 2000)
            {
                throw new Exception($"A data de colheita {proposta.DataFinalDeColheita.ToShortDateString()} é inválida");
            }
            
            var possivelSobreposicao = false;
            var mensagens = new List<string>();
            mensagens.Add("MESMA PROPOSTA");
            // The keys take the form IdOficio_Numero, so they can be compared with the
            // concatenation built inside the query below.
            var matriculasDaProposta = proposta.AnalisesTecnicaMatriculas.Select(q => $"{q.Matricula.IdOficio}_{q.Matricula.Numero}").ToList();
            foreach (var analiseTecnicaMatricula in proposta.AnalisesTecnicaMatriculas)
            {
                var areaTotal = analiseTecnicaMatricula.Matricula.AreaTotal;
                // Entries of the same proposal that point to the same matrícula are summed with
                // this one. For example, entries of 60 and 50 on a matrícula of 100 give 110 >
                // 100, which is flagged.
                var areaFinanciadaDaMatricula = proposta.AnalisesTecnicaMatriculas.Where(q => q.Id != analiseTecnicaMatricula.Id && q.Matricula.IdOficio == analiseTecnicaMatricula.Matricula.IdOficio && q.Matricula.Numero == analiseTecnicaMatricula.Matricula.Numero).ToList().Sum(q => (decimal?)q.AreaFinanciada) ?? 0;
                areaFinanciadaDaMatricula += analiseTecnicaMatricula.AreaFinanciada;
                if (areaFinanciadaDaMatricula > areaTotal)
                {
                    mensagens.Add($"Essa proposta contem matrículas com sobreposição");
                    mensagens.Add($"A matrícula {analiseTecnicaMatricula.Matricula.Numero} está com possível sobreposição");
                    // The first overlap inside the proposal returns at once, so other proposals
                    // are not checked.
                    return View(mensagens);
                }
            }
            
            mensagens.Add("OUTRAS PROPOSTAS");
            // Periods intersect when each one starts no later than the other ends. For example,
            // March–June and June–September intersect. Only proposals with a Sureg analysis and at
            // least one shared matrícula key count.
            var propostas = _context
                .Propostas
                .Where(q =>
                    q.AnaliseSureg != null
                    && q.Id != proposta.Id
                    && q.DataInicialDePlantio != null
                    && q.DataFinalDeColheita != null
                    && q.DataInicialDePlantio <= proposta.DataFinalDeColheita
                    && proposta.DataInicialDePlantio <= q.DataFinalDeColheita
                    && q.AnalisesTecnicaMatriculas.Select(atm => atm.Matricula.IdOficio + "_" + atm.Matricula.Numero).Any(atm => matriculasDaProposta.Contains(atm)));
            foreach (var analiseTecnicaMatricula in proposta.AnalisesTecnicaMatriculas)
            {
                var areaTotal = analiseTecnicaMatricula.Matricula.AreaTotal;
                // The query is deferred: it runs again for the Sum and, when flagged, again for
                // the GroupBy that lists proposal ids.
                var areaFinanciadaDaMatricula =
                    propostas.SelectMany(q => q.AnalisesTecnicaMatriculas).Where(q =>
                        q.Matricula.IdOficio == analiseTecnicaMatricula.Matricula.IdOficio &&
                        q.Matricula.Numero == analiseTecnicaMatricula.Matricula.Numero);
                // The sum adds this entry's own area to the areas of matching entries in the other
                // proposals. Unlike the first loop, every matrícula is checked, and every overlap
                // found is reported.
                var soma = (areaFinanciadaDaMatricula.Sum(q => (decimal?)q.AreaFinanciada) ?? 0) + analiseTecnicaMatricula.AreaFinanciada;
                if (soma > areaTotal)
                {
                    mensagens.Add($"A matrícula {analiseTecnicaMatricula.Matricula.Numero} está com possível sobreposição");
                    mensagens.Add($"Propostas que contem essa matrícula: {string.Join(", ", areaFinanciadaDaMatricula.GroupBy(q => q.Proposta).Select(q => q.Key.Id))}");
                    possivelSobreposicao = true;
                }
            }

            // The closing advice is added only when some matrícula in another proposal went over
            // its total area.
            if (possivelSobreposicao)
            {
                mensagens.Add("Fale com seu coordenador!");
            }

            return View(mensagens);
        }
    }
}
