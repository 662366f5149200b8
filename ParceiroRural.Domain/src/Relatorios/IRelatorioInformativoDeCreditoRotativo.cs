/*
 * Produces the revolving credit report as bytes; resposta is a bool? and so can be true, false or
 * null.
 */
using System;

namespace ParceiroRural.Domain.Relatorios
{
    public interface IRelatorioInformativoDeCreditoRotativo
    {
        byte[] Gerar(DateTime? dataInicial, DateTime? dataFinal, bool? resposta, int? idUnidadeAtendimento);
    }
}
