/*
 * Registers existence, analysis-cell responsibility and the single ConferenciaDoLaudo status.
 * These are the same checks as PodeAcessarConferenciaDoLaudoFinal and PodeEnviarParaAnaliseNaGop,
 * but each class adds its own instances, so a change here does not reach them.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeDevolverSeguroProagroParaAguardandoDocumentacaoParaEnvioAGop : Validator
    {
        public PodeDevolverSeguroProagroParaAguardandoDocumentacaoParaEnvioAGop(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagro.ConferenciaDoLaudo));
        }
    }
}
