/*
 * Requires the seguro proagro to exist, the user to share its proposta's unit (reached through a
 * null-conditional), and the single AguardandoAssinaturaDoTermoDeDesistencia status. The status
 * check carries a custom message.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeEnviarParaCancelamentoNoSicor : Validator
    {
        public PodeEnviarParaCancelamentoNoSicor(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerDaMesmaUnidadeDaProposta(seguroProagro?.Proposta, usuario));
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagro.AguardandoAssinaturaDoTermoDeDesistencia), "O proagro deve estar aguardando assinatura do termo de desistência");
        }
    }
}
