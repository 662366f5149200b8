/*
 * Combines an existence check, a check that the user is responsible for the analysis cell, and a
 * status check for the single JulgamentoDaCer value.
 * PodeDevolverSeguroProagroParaResultadoDoJulgamentoPelaCer registers exactly the same three
 * checks.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeAcessarJulgamentoDaCer : Validator
    {
        public PodeAcessarJulgamentoDaCer(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagro.JulgamentoDaCer));
        }
    }
}
