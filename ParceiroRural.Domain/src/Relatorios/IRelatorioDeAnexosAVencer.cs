/*
 * Produces the report of attachments due to expire as bytes; the user id is required and the other
 * filters are nullable.
 */
using System;

namespace ParceiroRural.Domain.Relatorios
{
    public interface IRelatorioDeAnexosAVencer
    {
        byte[] Gerar(int idUsuario, DateTime? dataInicial, DateTime? dataFinal, int? idUnidadeDeAtendimento);
    }
}
