using System.Collections.Generic;

namespace ParceiroRural.Domain.Propostas;

public interface IApresentadorDeTimeline
{
	/// <summary>
	/// Returns the history entries of a proposal for display.
	/// </summary>
	IEnumerable<ItemDoTimelineViewModel> Apresentar(int idProposta);
}
