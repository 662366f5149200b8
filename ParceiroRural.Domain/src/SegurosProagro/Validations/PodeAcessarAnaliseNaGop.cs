/*
 * Allows access to the analysis stage when the claim exists, the user is responsible for the
 * analysis cell, and the claim is in the EmAnaliseNaGop status group.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeAcessarAnaliseNaGop : Validator
    {
        public PodeAcessarAnaliseNaGop(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));

            // Passes the grouped status value EmAnaliseNaGop instead of a single
            // StatusDoSeguroProagro.
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagroAgrupado.EmAnaliseNaGop));
        }
    }
}
