/*
 * Carries report filter values as plain settable properties: IdColaborador, an optional
 * DataInicial/DataFinal pair, a FiltroDeProposta, an optional unit id and a FiltroBndes setting,
 * with no logic of its own.
 */
using ParceiroRural.Domain.Dashboard.Propostas;
using ParceiroRural.Domain.Relatorios.Enums;
using System;

namespace ParceiroRural.Domain.Relatorios
{
    public sealed class FiltroRelatorioGerencialDePropostas
    {
        public int IdColaborador { get; set; }

        public DateTime? DataInicial { get; set; }

        public DateTime? DataFinal { get; set; }

        public FiltroDeProposta Filtro { get; set; }

        public int? IdUnidadeDeAtendimento { get; set; }

        public TipoDeFiltroNullBoolean FiltroBndes { get; set; }

    }
}
