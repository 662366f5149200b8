using System.Collections.Generic;

namespace ParceiroRural.Domain.Propostas;

public partial interface IApresentadorDeTimeline
{
}
