/*
 * Produces the evaluations report as bytes from nullable start and end dates.
 */
using System;

namespace ParceiroRural.Domain.Relatorios
{
    public interface IRelatorioDeAvaliacoes
    {
        byte[] Gerar(DateTime? dataInicial, DateTime? dataFinal);
    }
}
