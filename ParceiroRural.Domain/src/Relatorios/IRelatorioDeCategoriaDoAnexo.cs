/*
 * Produces the attachment category report as bytes from nullable dates and a nullable unit id.
 */
using System;

namespace ParceiroRural.Domain.Relatorios
{
    public interface IRelatorioDeCategoriaDoAnexo
    {
        byte[] Gerar(DateTime? dataInicial, DateTime? dataFinal, int? idUnidadeDeAtendimento);
    }
}
