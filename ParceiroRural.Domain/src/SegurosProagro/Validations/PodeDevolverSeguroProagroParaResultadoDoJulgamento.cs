/*
 * Registers existence, analysis-cell responsibility, a status check given two values, and a
 * parecer check that receives both the seguro and the parecer.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeDevolverSeguroProagroParaResultadoDoJulgamento : Validator
    {
        public PodeDevolverSeguroProagroParaResultadoDoJulgamento(SeguroProagro seguroProagro, Usuario usuario, ParecerDoSeguroProagro parecer)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
            // ConferenciaDaSumulaAssinada and Reanalise go to a single specification instance, and
            // SeguroProagroDeveEstarNoStatus decides how the two values combine.
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagro.ConferenciaDaSumulaAssinada, StatusDoSeguroProagro.Reanalise));
            Add(new SeguroProagroDeveTerUmParecer(seguroProagro, parecer));
        }
    }
}
