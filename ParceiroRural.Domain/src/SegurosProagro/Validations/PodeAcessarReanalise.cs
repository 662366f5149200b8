/*
 * Registers existence, analysis-cell responsibility and the single Reanalise status.
 * PodeDevolverSeguroProagroParaAnaliseNaGop and PodeEnviarParaJulgamentoDaCerSeguroProagro add
 * these same three specifications.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeAcessarReanalise : Validator
    {
        public PodeAcessarReanalise(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagro.Reanalise));
        }
    }
}
