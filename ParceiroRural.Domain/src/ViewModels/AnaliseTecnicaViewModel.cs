/*
 * Carries one version of a proposal's technical analysis, including the creation regime, quantity,
 * planting and send dates, financed, own-resource and budgeted values, the Astec percentage and
 * value, grace period, term, crop season and notes.
 */
using System;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class AnaliseTecnicaViewModel
    {
        public int IdProposta { get; set; }

        public int? IdRegimeDeCriacao { get; set; }

        public decimal QuantidadeUnidadeMedida { get; set; }

        public int Versao { get; set; }

        public DateTime DataCriacao { get; set; }

        public bool Empregador { get; set; }

        public string Observacao { get; set; }

        public DateTime? DataPlantio { get; set; }

        public DateTime? DataEnviadoSureg { get; set; }

        public decimal ValorFinanciado { get; set; }

        public decimal ValorRecursoProprio { get; set; }

        /// <summary>
        /// Financed, own-resource and budgeted values are stored separately, and none is computed
        /// from the others here.
        /// </summary>
        public decimal ValorOrcado { get; set; }

        /// <summary>
        /// The Astec percentage and the Astec value are both stored, and this class does not derive
        /// one from the other.
        /// </summary>
        public decimal PorcentagemAstec { get; set; }

        public decimal ValorAstec { get; set; }

        public string ContaCorrenteParaAstec { get; set; }

        public int? Carencia { get; set; }

        public int? Prazo { get; set; }

        public string Safra { get; set; }

        /// <summary>
        /// Holds the free-text reason given when the animals per hectare go over the allowed
        /// amount.
        /// </summary>
        public string JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare { get; set; }
    }
}
