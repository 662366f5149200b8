/*
 * Requires the seguro proagro to exist, the user to be responsible for the analysis cell, and the
 * single ConferenciaDoLaudo status, with no attachment or parecer check.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeEnviarParaAnaliseNaGop : Validator
    {
        public PodeEnviarParaAnaliseNaGop(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagro.ConferenciaDoLaudo));
        }
    }
}
