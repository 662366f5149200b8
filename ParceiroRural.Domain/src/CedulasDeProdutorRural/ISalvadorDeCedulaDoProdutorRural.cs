/*
 * Handles a proposal's rural producer note: validating its link, saving by proposal id or copying
 * edited view-model fields onto a Proposta, and deciding whether planting and harvest dates are
 * required.
 */
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.ViewModels.Propostas;

namespace ParceiroRural.Domain.CedulasDeProdutorRural
{
    public interface ISalvadorDeCedulaDoProdutorRural
    {
        void ValidarVinculo(Proposta proposta);

        void Salvar(int idProposta, CedulaDoProdutorRuralDaPropostaEditadaViewModel cpr);

        void DefinirCampos(Proposta proposta, CedulaDoProdutorRuralDaPropostaEditadaViewModel cpr);

        bool DeveInformarDataDePlantio(CedulaDoProdutorRural cpr);

        bool DeveInformarDataDeColheita(CedulaDoProdutorRural cpr);
    }
}
