/*
 * Requires the seguro proagro to exist and the user to share its proposta's unit. It validates
 * attachments for LocalDeUso.ProagroLaudoAssinado and checks the grouped
 * AguardandoDocumentacaoParaEnvioAGop status. These are the checks of
 * PodeAcessarAguardandoDocumentacaoParaEnvioAGop plus the attachment check, which needs the
 * context.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeEnviarSeguroProagroParaLaudoParaConferencia : Validator
    {
        public PodeEnviarSeguroProagroParaLaudoParaConferencia(IParceiroRuralContext context, SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerDaMesmaUnidadeDaProposta(seguroProagro?.Proposta, usuario));
            Add(new AnexosDevemSerValidos(context, seguroProagro, LocalDeUso.ProagroLaudoAssinado));
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagroAgrupado.AguardandoDocumentacaoParaEnvioAGop));
        }
    }
}
