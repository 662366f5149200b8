/*
 * Registers existence, same-unit and grouped ResultadoDoJulgamento status checks. Unlike
 * PodeAcessarResultadoDoJulgamento, it does not return early on a null seguro.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeSolicitarFinalizacaoDoProagro : Validator
    {
        public PodeSolicitarFinalizacaoDoProagro(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerDaMesmaUnidadeDaProposta(seguroProagro?.Proposta, usuario));
            // The null-conditional on IdProposta keeps the message interpolation from throwing
            // when seguroProagro is null, in which case the id slot in the text is left empty.
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagroAgrupado.ResultadoDoJulgamento), $"O seguro proagro {seguroProagro?.IdProposta} não está no status de resultado do julgamento");
        }
    }
}
