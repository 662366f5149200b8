/*
 * Takes the context along with the seguro and user. The context goes only to
 * AnexosDevemSerValidos, together with LocalDeUso.EntregaAnexosSolicitacaoProagroSureg, to check
 * attachments. The other specifications require existence, analysis-cell responsibility and the
 * Solicitado status, the last passed with a custom message.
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
    public sealed class PodeAcionarSeguroProagro : Validator
    {
        public PodeAcionarSeguroProagro(IParceiroRuralContext context, SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new AnexosDevemSerValidos(context, seguroProagro, LocalDeUso.EntregaAnexosSolicitacaoProagroSureg));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagro.Solicitado), "Não é possível acionar esse proagro");
        }
    }
}
