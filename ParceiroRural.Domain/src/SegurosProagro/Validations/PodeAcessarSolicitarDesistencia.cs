/*
 * Unlike the document's other validators, this one uses negative status checks. It requires the
 * seguro proagro to exist and the user to share the proposta's unit. It then rules out the grouped
 * ProcessoDeCancelamento status and the single Finalizado status, each passed with its own
 * message.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeAcessarSolicitarDesistencia : Validator
    {
        public PodeAcessarSolicitarDesistencia(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerDaMesmaUnidadeDaProposta(seguroProagro?.Proposta, usuario));
            Add(new SeguroProagroNaoDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagroAgrupado.ProcessoDeCancelamento), "Proagro não pode estar no processo de cancelamento");
            Add(new SeguroProagroNaoDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagro.Finalizado), "Proagro não pode estar finalizado");
        }
    }
}
