/*
 * Produces the retailer pre-proposal report as bytes; here the unit id comes before the dates.
 */
using System;

namespace ParceiroRural.Domain.Relatorios
{
    public interface IRelatorioDePrePropostaDoLojista
    {
        byte[] Gerar(int idUsuario, int? idUnidadeDeAtendimento, DateTime? dataInicial, DateTime? dataFinal);
    }
}
