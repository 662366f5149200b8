/*
 * Requires the seguro proagro to exist, the user to be responsible for the analysis cell, and the
 * single ProcessoDeDesistencia status. PodeEnviarParaAssinaturaDoTermoDeDesistencia instead uses
 * the grouped ProcessoDeDesistencia value for its status check.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeAcessarProcessoDeDesistencia : Validator
    {
        public PodeAcessarProcessoDeDesistencia(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagro.ProcessoDeDesistencia));
        }
    }
}
