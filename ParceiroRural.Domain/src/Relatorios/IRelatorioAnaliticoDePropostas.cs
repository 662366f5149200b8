/*
 * Produces the analytic proposal report as bytes from a date range, service unit and proposal
 * action, each nullable so a caller may pass null.
 */
using ParceiroRural.Domain.Propostas.Enums;
using System;

namespace ParceiroRural.Domain.Relatorios
{
    public interface IRelatorioAnaliticoDePropostas
    {
        byte[] Gerar(DateTime? dataInicial, DateTime? dataFinal, int? idUnidadeDeAtendimento, AcaoDaProposta? acaoDaProposta);
    }
}
