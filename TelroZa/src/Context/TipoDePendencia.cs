namespace TelroZa.Context
{
	/// <summary>
	/// Values of PendenciaAnexo.IdTipoPendencia that are no row of dbo.TipoPendencia.
	/// </summary>
	public static class TipoDePendencia
	{
		/// <summary>
		/// No pending type was chosen: the form sends 0 when no type is picked.
		/// </summary>
		public const int SemPendencia = 0;
	}
}
