using System.Data.Linq;

namespace TelroZa.Context
{
	public partial class Movimentacao
	{
		/// <summary>
		/// Unlike the IdCapacidadeDePagamento setter, this never throws when a CapacidadeDePagamento
		/// was loaded or assigned, and it raises no change events.
		/// </summary>
		public void SetIdCapacidadeDePagamento(int id)
		{
			_CapacidadeDePagamento = default(EntityRef<CapacidadeDePagamento>);
			_IdCapacidadeDePagamento = id;
		}
	}
}
