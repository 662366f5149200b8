/*
 * Requires existence, analysis-cell responsibility and the grouped ProcessoDeCancelamento status.
 * It also registers SeguroProagroDeveTerUmParecer, which receives both the seguro and the supplied
 * parecer. The parecer parameter is used only by that last specification.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeDevolverParaDesistencia : Validator
    {
        public PodeDevolverParaDesistencia(SeguroProagro seguroProagro, Usuario usuario, ParecerDoSeguroProagro parecer)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagroAgrupado.ProcessoDeCancelamento));
            Add(new SeguroProagroDeveTerUmParecer(seguroProagro, parecer));
        }
    }
}
