/*
 * Checks, when the object is built, whether the matrículas of a proposal are financed beyond their
 * total area. It checks this within the proposal itself and together with other proposals under
 * Sureg analysis whose planting-to-harvest windows overlap this one. Each finding becomes a
 * message in a list; IsSatisfiedBy passes only when that list is empty, and ErrorMessage joins it
 * with HTML line breaks. Several conditions on the proposal return early and skip all checks,
 * which leaves the specification satisfied.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using IronBug.DomainValidation;
using IronBug.Helpers;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.Context;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class AnaliseSuregNaoDeveTerMatriculasSobrepostas : ISpecification
    {
        /// <summary>
        /// Filled only by the constructor; IsSatisfiedBy and ErrorMessage only read it.
        /// </summary>
        private readonly List<string> _mensagens;

        public AnaliseSuregNaoDeveTerMatriculasSobrepostas(Proposta proposta, IParceiroRuralContext context)
        {
            _mensagens = new List<string>();

            // Builds keys as IdOficio_Numero (office 3 and number 1234 give "3_1234") so the query
            // below can match the same matrícula across proposals with one string comparison.
            var matriculasDaProposta = proposta.AnalisesTecnicaMatriculas
                .Select(q => $"{q.Matricula.IdOficio}_{q.Matricula.Numero}").ToList();

            // Only composes the query, which runs each time the second loop enumerates it, so the
            // early returns below never reach the database. Two windows overlap when each starts
            // no later than the other ends: another proposal from 1 Jan to 30 Jun and this one
            // from 1 Jun to 31 Dec pass both tests. The proposal itself and proposals without a
            // Sureg analysis or with a missing date are excluded.
            var propostas = context.Propostas
                .AsNoTracking()
                .Include(q => q.AnaliseSureg)
                .Include(q => q.TipoDeSubcultura.TipoDeCultura)
                .Include(q => q.TipoDeCultura)
                .Include(q => q.AnalisesTecnicaMatriculas.Select(atm => atm.Matricula))
                .Where(q => q.AnaliseSureg != null && q.Id != proposta.Id
                    && q.DataInicialDePlantio != null && q.DataFinalDeColheita != null
                    && q.DataInicialDePlantio <= proposta.DataFinalDeColheita
                    && proposta.DataInicialDePlantio <= q.DataFinalDeColheita
                    && q.AnalisesTecnicaMatriculas.Select(atm => atm.Matricula.IdOficio + "_" + atm.Matricula.Numero).Any(atm => matriculasDaProposta.Contains(atm)));

            // A filled overlap opinion in the Sureg analysis accepts the overlap, so no check
            // runs.
            if (!string.IsNullOrWhiteSpace(proposta.AnaliseSureg?.ParecerParaSobreposicaoDeArea))
                return;
            if (proposta.TipoDeSubcultura == null)
                return;
            // Uses the proposal's own culture, else the subculture's; only an explicit false
            // skips, while a null flag or null culture goes on to the checks.
            if ((proposta.TipoDeCultura ?? proposta.TipoDeSubcultura?.TipoDeCultura)?.SolicitarDataPlantio == false)
                return;
            // Proposals whose loan type presents Investimento resources at contracting are
            // skipped.
            if (proposta.TipoDeEmprestimo.TipoDeRecursoParaApresentacaoNaContratacao == Gerais.Enums.TipoDeRecurso.Investimento)
                return;
            // Missing dates only add a message; the area checks below still run.
            if (proposta.DataInicialDePlantio == null || proposta.DataFinalDeColheita == null)
                _mensagens.Add($"Possível sobreposição, data de plantio e colheita não fornecidos");
            // Years before 2000 are reported as invalid dates.
            if (proposta.DataInicialDePlantio != null && proposta.DataInicialDePlantio.Value.Year < 2000)
                _mensagens.Add($"A data de plantio {proposta.DataInicialDePlantio.ToShortDateString()} é inválida");
            if (proposta.DataFinalDeColheita != null && proposta.DataFinalDeColheita.Value.Year < 2000)
                _mensagens.Add($"A data de colheita {proposta.DataFinalDeColheita.ToShortDateString()} é inválida");
            foreach (var analiseTecnicaMatricula in proposta.AnalisesTecnicaMatriculas)
            {
                var areaTotal = analiseTecnicaMatricula.Matricula.AreaTotal;
                // Sums the financed area of this proposal's other entries for the same matrícula
                // and adds this entry's own. With a total area of 100 and entries of 60 and 50,
                // each entry sees 110 and reports, so the messages repeat once per entry.
                var areaFinanciada = proposta.AnalisesTecnicaMatriculas
                    .ToList()
                    .Where(q => q.Id != analiseTecnicaMatricula.Id
                        && q.Matricula.IdOficio == analiseTecnicaMatricula.Matricula.IdOficio
                        && q.Matricula.Numero == analiseTecnicaMatricula.Matricula.Numero)
                    .Sum(q => q.AreaFinanciada) + analiseTecnicaMatricula.AreaFinanciada;
                if (areaFinanciada > areaTotal)
                {
                    _mensagens.Add("Essa proposta contem matrículas com sobreposição");
                    _mensagens.Add($"A matrícula {analiseTecnicaMatricula.Matricula.Numero} tem uma área financiada ({areaFinanciada:n2}) maior que a area total ({analiseTecnicaMatricula.Matricula.AreaTotal:n2}). ");
                }
            }
            foreach (var analiseTecnicaMatricula in proposta.AnalisesTecnicaMatriculas)
            {
                var areaTotal = analiseTecnicaMatricula.Matricula.AreaTotal;
                // Entries of overlapping proposals that refer to the same matrícula; only this
                // entry's own area is added to their sum.
                var propostasEmSobreposicao = propostas
                    .SelectMany(q => q.AnalisesTecnicaMatriculas)
                    .Where(q => q.Matricula.IdOficio == analiseTecnicaMatricula.Matricula.IdOficio && q.Matricula.Numero == analiseTecnicaMatricula.Matricula.Numero);
                // Casting to decimal? lets an empty match give null, which becomes 0, so a
                // matrícula that no other proposal uses compares only its own area.
                var areaFinanciadaTotal = propostasEmSobreposicao.Sum(q => (decimal?)q.AreaFinanciada).GetValueOrDefault() + analiseTecnicaMatricula.AreaFinanciada;
                if (areaFinanciadaTotal > areaTotal)
                {
                    _mensagens.Add($"A matrícula {analiseTecnicaMatricula.Matricula.Numero} está com possível sobreposição");
                    if (propostasEmSobreposicao.Any())
                        _mensagens.Add($"Propostas que contem essa matrícula: {string.Join(", ", propostasEmSobreposicao.GroupBy(q => q.Proposta).Select(q => q.Key.Id))}");
                }
            }
        }

        /// <summary>
        /// Satisfied when the constructor recorded no message, including when an early return
        /// skipped every check.
        /// </summary>
        public bool IsSatisfiedBy()
        {
            return !_mensagens.Any();
        }

        public string ErrorMessage()
        {
            return string.Join("<br/>", _mensagens);
        }
    }
}
