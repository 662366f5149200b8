/*
 * Contract for producing a proposal's dated timeline entries from its id.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.Propostas
{
    public partial interface IApresentadorDeTimeline
    {
        IEnumerable<ItemDoTimelineViewModel> Apresentar(int idProposta);
    }
}
