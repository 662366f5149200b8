/*
 * Saves payment capacity on a proposal: revoking a pre-approval by proposal and user id with an
 * out error text, copying edited capacity and guarantor view models onto it, and recalculating it.
 */
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.ViewModels.Propostas;

namespace ParceiroRural.Domain.CapacidadesDePagamento
{
    public interface ISalvadorDeCapacidadeDePagamento
    {
        bool RevogarPreAprovado(int idProposta, int idUsuario, out string erro);

        void DefinirCampos(Proposta proposta, CapacidadeDePagamentoDaPropostaEditadaViewModel capag, AvalistaDaPropostaEditadaViewModel[] avalistas);

        void CalcularCapacidadeDePagamento(Proposta proposta);
    }
}
