/*
 * Archives a technical analysis into a history record, together with the ids of its attachments
 * and the proposal's matrículas, then resets the live analysis for its next version. Two
 * projections turn a proposal or an analysis into anonymous objects for the view layer, and they
 * replace a null ASTEC checking account with an empty string.
 */
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas;
using System;

namespace ParceiroRural.Domain.Helpers
{
    public static class AnaliseTecnicaHelper
    {
        /// <summary>
        /// The caller must have Proposta, its AnalisesTechnicaMatriculas, and each Matricula with
        /// its Oficio loaded, because all of them are read here.
        /// </summary>
        public static HistoricoDaAnaliseTecnica Versionar(this AnaliseTecnica analiseTecnica, IParceiroRuralContext context)
        {
            var historico = new HistoricoDaAnaliseTecnica
            {
                IdAnaliseTecnica = analiseTecnica.IdProposta,
                Versao = analiseTecnica.Versao,
                DataCriacao = analiseTecnica.DataCriacao,
                DataPlantio = analiseTecnica.DataPlantio,
                Empregador = analiseTecnica.Empregador,
                Observacao = analiseTecnica.Observacao,
                IdHistoricoProposta = analiseTecnica.IdHistoricoProposta,
                DataEnviadoSureg = analiseTecnica.DataEnviadoSureg,
            };

            foreach (var analiseTecnicaAnexo in analiseTecnica.AnalisesTecnicaAnexo)
            {
                historico.Anexos.Add(new HistoricoDaAnaliseTecnicaAnexo
                {
                    IdAnexo = analiseTecnicaAnexo.IdAnexo,
                });
            }

            // The matrículas are taken from the proposal, not from the analysis. The number,
            // office description, total area and creation date are copied as plain values, so the
            // history keeps what they were when the version was made.
            foreach (var analiseTecnicaMatricula in analiseTecnica.Proposta.AnalisesTecnicaMatriculas)
            {
                historico.Matriculas.Add(new HistoricoDaAnaliseTecnicaMatricula
                {
                    AreaFinanciada = analiseTecnicaMatricula.AreaFinanciada,
                    NumeroDaMatricula = analiseTecnicaMatricula.Matricula.Numero,
                    DescricaoDoOficio = analiseTecnicaMatricula.Matricula.Oficio.Descricao,
                    AreaTotal = analiseTecnicaMatricula.Matricula.AreaTotal,
                    DataDeCriacao = analiseTecnicaMatricula.Matricula.DataCriacao,
                    DescricaoDoImovelBeneficiado = analiseTecnicaMatricula.DescricaoDoImovelBeneficiado,
                });
            }

            context.HistoricoDasAnalisesTecnicas.Add(historico);

            // This save stores only the history record. The resets below persist only when the
            // caller saves again. For example, a snapshot at Versao 2 leaves the live analysis at
            // Versao 3 with no note, no proposal-history link and no date sent to Sureg.
            context.SaveChanges();

            analiseTecnica.Versao = analiseTecnica.Versao + 1;
            analiseTecnica.DataCriacao = DateTime.Now;
            analiseTecnica.Observacao = null;
            analiseTecnica.IdHistoricoProposta = null;
            analiseTecnica.DataEnviadoSureg = null;

            return historico;
        }

        /// <summary>
        /// Gives the proposal value as ValorDerivadoDoOrcamento. TecnicoAgronomo must be loaded.
        /// </summary>
        public static object ToAnaliseTecnicaViewModel(this Proposta proposta)
        {
            return new
            {
                Id = proposta.Id,
                ValorDerivadoDoOrcamento = proposta.Valor,
                ContaCorrenteParaAstec = proposta.TecnicoAgronomo.ContaCorrenteParaAstec ?? string.Empty,
            };
        }

        /// <summary>
        /// When DadosDaProposta is null, the regime, justification, grace period, term and harvest
        /// fields come out null rather than throwing.
        /// </summary>
        public static object ToViewModel(this AnaliseTecnica analiseTecnica)
        {
            return new
            {
                Id = analiseTecnica.IdProposta,
                ValorAstec = analiseTecnica.ValorAstec,
                ValorFinanciado = analiseTecnica.ValorFinanciado,
                ValorOrcado = analiseTecnica.ValorOrcado,
                ValorRecursoProprio = analiseTecnica.ValorRecursoProprio,
                PorcentagemAstec = analiseTecnica.PorcentagemAstec,
                Observacao = analiseTecnica.Observacao,
                IdRegimeDeCriacao = analiseTecnica.Proposta.DadosDaProposta?.IdRegimeDeCriacao,
                QuantidadeUnidadeMedida = analiseTecnica.Proposta.QuantidadeUnidadeMedida,
                JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare = analiseTecnica.Proposta.DadosDaProposta?.JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare,
                Carencia = analiseTecnica.Proposta.DadosDaProposta?.Carencia,
                Prazo = analiseTecnica.Proposta.DadosDaProposta?.Prazo,
                Safra = analiseTecnica.Proposta.DadosDaProposta?.Safra,
                ContaCorrenteParaAstec = analiseTecnica.Proposta.TecnicoAgronomo.ContaCorrenteParaAstec ?? string.Empty,
            };
        }
    }
}
