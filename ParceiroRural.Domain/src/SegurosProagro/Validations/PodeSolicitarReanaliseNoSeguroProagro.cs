/*
 * Registers the rules a proagro case must pass before a reanalysis is requested: the case exists,
 * the user belongs to the proposal's unit, the case is in the judgement-result phase, and an
 * opinion matching its status was given.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations.Specifications;

namespace ParceiroRural.Domain.SegurosProagro.Validations
{
    /// <summary>
    /// Classe responsável por validar se é possível executar a ação de solicitar Reanálise no Seguro Proagro
    /// </summary>
    public sealed class PodeSolicitarReanaliseNoSeguroProagro : Validator
    {
        public PodeSolicitarReanaliseNoSeguroProagro(SeguroProagro seguroProagro, Usuario usuario, ParecerDoSeguroProagro parecer)
        {
            Add(new SeguroProagroDeveExistir(seguroProagro));
            // Stops after the existence rule when the case is null, because each later rule reads
            // the case.
            if (seguroProagro == null)
                return;
            Add(new UsuarioDeveSerDaMesmaUnidadeDaProposta(seguroProagro.Proposta, usuario));
            // Uses the ResultadoDoJulgamento group, so cases sent back to that phase also pass. It
            // supplies its own message, which names the proposal id.
            Add(new SeguroProagroDeveEstarNoStatus(seguroProagro, StatusDoSeguroProagroAgrupado.ResultadoDoJulgamento), $"O seguro proagro {seguroProagro.IdProposta} não está no status de resultado do julgamento");
            // The opinion must exist and carry the same status as the case.
            Add(new SeguroProagroDeveTerUmParecer(seguroProagro, parecer));
        }
    }
}
