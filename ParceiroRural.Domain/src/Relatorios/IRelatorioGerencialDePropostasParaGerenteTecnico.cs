/*
 * Produces the technical manager's proposals report as bytes for a required technician id and
 * nullable dates.
 */
using System;

namespace ParceiroRural.Domain.Relatorios
{
    public interface IRelatorioGerencialDePropostasParaGerenteTecnico
    {
        byte[] Gerar(int idTecnicoAgromo, DateTime? dataInicial, DateTime? dataFinal);
    }
}
