/*
 * Allows opening the acionar step only when the claim exists, the user is responsible for the
 * analysis cell, and the claim is in Solicitado status. All three rules are registered on the base
 * Validator in this order.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeAcessarAcionarSeguroProagro : Validator
    {
        public PodeAcessarAcionarSeguroProagro(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));

            // An exact status check, so a claim past Solicitado no longer passes.
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagro.Solicitado));
        }
    }
}
