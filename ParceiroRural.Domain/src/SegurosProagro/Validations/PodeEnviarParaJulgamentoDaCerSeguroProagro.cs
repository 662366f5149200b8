/*
 * Registers existence, analysis-cell responsibility and the single Reanalise status. These are the
 * same three specifications as PodeAcessarReanalise and PodeDevolverSeguroProagroParaAnaliseNaGop.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeEnviarParaJulgamentoDaCerSeguroProagro : Validator
    {
        public PodeEnviarParaJulgamentoDaCerSeguroProagro(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagro.Reanalise));
        }
    }
}
