namespace TelroZa.Context
{
	public partial class Vendedor : DraleVel.Models.IVendedor
	{
		/// <summary>
		/// The name is the user's.
		/// </summary>
		public string Nome
		{
			get { return this.Usuario.Nome; }
		}

		DraleVel.Models.IUsuario DraleVel.Models.IVendedor.Usuario
		{
			get { return this.Usuario; }
		}
	}
}
