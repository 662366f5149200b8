using System.Data.Linq;

namespace TelroZa.Context
{
	public partial class CapacidadeDePagamento : DraleVel.CapacidadesDePagamento.ICapacidadeDePagamento
	{
		/// <summary>
		/// Unlike the IdProposta setter, this never throws when a Proposta was loaded or assigned,
		/// and it raises no change events. Proposta reads as null afterwards until it is loaded or
		/// assigned again.
		/// </summary>
		public void SetIdProposta(int id)
		{
			_Proposta = default(EntityRef<Proposta>);
			_IdProposta = id;
		}
	}
}
