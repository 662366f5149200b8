/*
 * Produces attachment status options as an untyped object. Gerar can disable given statuses;
 * GerarParaAnalise takes a proposal and an optional loan type.
 */
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.TiposDeEmprestimos;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Anexos
{
    public interface IGeradorDeEnumDeStatusDoAnexo
    {
        object Gerar(ICollection<StatusDoAnexo> desabilitar = null);
        object GerarParaAnalise(Proposta proposta, TipoDeEmprestimo tipoDeEmprestimo = null);
    }
}
