/*
 * Requires the seguro proagro to exist, the user to be responsible for the analysis cell, and the
 * single JulgamentoDaCer status. Unlike PodeDevolverSeguroProagroParaResultadoDoJulgamento, it
 * takes no parecer and registers no parecer check.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeDevolverSeguroProagroParaResultadoDoJulgamentoPelaCer : Validator
    {
        public PodeDevolverSeguroProagroParaResultadoDoJulgamentoPelaCer(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagro.JulgamentoDaCer));
        }
    }
}
