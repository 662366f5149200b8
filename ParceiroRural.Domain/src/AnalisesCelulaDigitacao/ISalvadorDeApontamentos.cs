/*
 * Saves a proposal's findings from a full list of PropostaApontamento rows.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.AnalisesCelulaDigitacao
{
    public interface ISalvadorDeApontamentos
    {
        void Salvar(int idProposta, List<PropostaApontamento> propostasApontamentos);
    }
}
