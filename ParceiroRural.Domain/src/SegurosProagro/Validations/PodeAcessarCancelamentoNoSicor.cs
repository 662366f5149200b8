/*
 * Allows access to the Sicor cancellation step when the claim exists, the user is responsible for
 * the analysis cell, and the claim status is exactly CancelamentoNoSicor.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeAcessarCancelamentoNoSicor : Validator
    {
        public PodeAcessarCancelamentoNoSicor(SeguroProagro seguroProagro, Usuario usuario)
        {

            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));

            // The status rule is registered after the existence and user rules.
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagro.CancelamentoNoSicor));
        }
    }
}
