/*
 * Registers three specifications on the validator in its constructor. The seguro proagro must
 * exist, the user must share the unit of its proposta, and its status must match the grouped
 * AguardandoDocumentacaoParaEnvioAGop value.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeAcessarAguardandoDocumentacaoParaEnvioAGop : Validator
    {
        public PodeAcessarAguardandoDocumentacaoParaEnvioAGop(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            // The null-conditional passes a null proposta when seguroProagro is null, so building
            // the validator does not throw here.
            Add(new UsuarioDeveSerDaMesmaUnidadeDaProposta(seguroProagro?.Proposta, usuario));
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagroAgrupado.AguardandoDocumentacaoParaEnvioAGop));
        }
    }
}
