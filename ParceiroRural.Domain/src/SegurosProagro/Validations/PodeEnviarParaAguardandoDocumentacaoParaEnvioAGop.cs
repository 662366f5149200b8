/*
 * Registers existence, analysis-cell responsibility and the single AguardandoLaudoFinal status.
 * AguardandoLaudoFinal is the only status that any validator in the document checks against, and
 * it appears only here.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeEnviarParaAguardandoDocumentacaoParaEnvioAGop : Validator
    {
        public PodeEnviarParaAguardandoDocumentacaoParaEnvioAGop(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagro.AguardandoLaudoFinal));
        }
    }
}
