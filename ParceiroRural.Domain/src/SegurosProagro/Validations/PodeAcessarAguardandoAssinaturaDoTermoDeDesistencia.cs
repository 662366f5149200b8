using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    /// <summary>
    /// Access depends on the withdrawal-term status and on the user belonging to the proposal's
    /// unit, not on an analysis cell.
    /// </summary>
    public sealed class PodeAcessarAguardandoAssinaturaDoTermoDeDesistencia : Validator
    {
        public PodeAcessarAguardandoAssinaturaDoTermoDeDesistencia(SeguroProagro seguroProagro, Usuario usuario)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagro.AguardandoAssinaturaDoTermoDeDesistencia));
            // Reads seguroProagro?.Proposta while the constructor runs, so a missing claim is left
            // to the existence rule registered above.
            Add(new UsuarioDeveSerDaMesmaUnidadeDaProposta(seguroProagro?.Proposta, usuario));
        }
    }
}
