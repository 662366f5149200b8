/*
 * Requires existence and analysis-cell responsibility, then checks the grouped
 * ProcessoDeDesistencia value rather than a single status. The status check is passed with a
 * message that names the withdrawal process.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    public sealed class PodeEnviarParaAssinaturaDoTermoDeDesistencia : Validator
    {
        public PodeEnviarParaAssinaturaDoTermoDeDesistencia(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new UsuarioDeveSerResponsavelPelaCelulaDeAnalise(usuario));
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagroAgrupado.ProcessoDeDesistencia), "O proagro deve estar no processo de desistência");
        }
    }
}
