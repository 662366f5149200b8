/*
 * Requires existence, analysis-cell responsibility, the Solicitado status with a custom message,
 * and a parecer checked by SeguroProagroDeveTerUmParecer. PodeAcionarSeguroProagro also demands
 * Solicitado, but it checks attachments instead of a parecer.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeDevolverSeguroProagroParaEdicao : Validator
    {
        public PodeDevolverSeguroProagroParaEdicao(SeguroProagro seguroProagro, Usuario usuario, ParecerDoSeguroProagro parecer)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagro.Solicitado), "Não é possível devolver para edição");
            Add(new SeguroProagroDeveTerUmParecer(seguroProagro, parecer));
        }
    }
}
