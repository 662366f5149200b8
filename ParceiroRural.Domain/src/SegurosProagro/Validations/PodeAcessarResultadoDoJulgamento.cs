/*
 * Always adds the existence check, and adds the unit and grouped ResultadoDoJulgamento status
 * checks only when a seguro proagro is supplied.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeAcessarResultadoDoJulgamento : Validator
    {
        public PodeAcessarResultadoDoJulgamento(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            // Returning here is required: the Add calls below read seguroProagro.Proposta and
            // seguroProagro.IdProposta without null-conditionals and would throw
            // NullReferenceException.
            if (seguroProagro == null)
                return;
            Add(new UsuarioDeveSerDaMesmaUnidadeDaProposta(seguroProagro.Proposta, usuario));
            // The message is interpolated while the constructor runs. For example, IdProposta 42
            // gives "O seguro proagro 42 não está no status resultado do julgamento".
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagroAgrupado.ResultadoDoJulgamento), $"O seguro proagro {seguroProagro.IdProposta} não está no status resultado do julgamento");
        }
    }
}
