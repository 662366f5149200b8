namespace TelroZa.Context
{
	public partial class Lojista : DraleVel.Models.ILojista
	{
		/// <summary>
		/// The name is the user's.
		/// </summary>
		public string Nome
		{
			get { return this.Usuario.Nome; }
		}

		DraleVel.Models.IUsuario DraleVel.Models.ILojista.Usuario
		{
			get { return this.Usuario; }
		}
	}
}
