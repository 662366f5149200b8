/*
 * Produces the created-but-unsubmitted proposals report as bytes; the collaborator id is required
 * and the other filters are nullable.
 */
using System;

namespace ParceiroRural.Domain.Relatorios
{
    public interface IRelatorioDePropostasCriadasENaoSubmetidas
    {
        byte[] Gerar(int idColaborador, DateTime? dataInicial, DateTime? dataFinal, int? idUnidadeDeAtendimento);
    }
}
