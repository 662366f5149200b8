/*
 * Groups one proposal's released-resource figures with its lists of attachment pareceres and
 * history entries; unlike the other view models here, it has no FastReflectionDefault attribute.
 */
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class RecursoLiberadoViewModel
    {
        public int IdProposta { get; set; }
        public int Prazo { get; set; }
        public decimal TotalDoProjeto { get; set; }
        public decimal ValorLiberado { get; set; }
        public DateTime Data { get; set; }
        public DateTime? DataDeFinalizacao { get; set; }
        public string NumeroDaAplicacao { get; set; } = null!;
        public bool OperacaoFiname { get; set; }

        /// <summary>
        /// Both lists start as null rather than empty, so callers must assign them before adding
        /// entries.
        /// </summary>
        public List<ParecerDoAnexoDoRecursoLiberadoViewModel> PareceresDoAnexoDoRecursoLiberado { get; set; } = null!;
        public List<HistoricoDoRecursoLiberadoViewModel> HistoricosDoRecursoLiberado { get; set; } = null!;
    }
}
