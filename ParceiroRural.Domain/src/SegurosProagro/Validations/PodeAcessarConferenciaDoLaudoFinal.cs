/*
 * Builds a validator with three specifications: the seguro proagro must exist, the user must be
 * responsible for the analysis cell, and the seguro must be in the single ConferenciaDoLaudo
 * status. The user specification receives only the user, with no link to the seguro's proposta.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeAcessarConferenciaDoLaudoFinal : Validator
    {
        public PodeAcessarConferenciaDoLaudoFinal(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagro.ConferenciaDoLaudo));
        }
    }
}
