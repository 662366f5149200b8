using System.Collections.Generic;

namespace TelroZa.Context
{
	public partial class Colaborador : DraleVel.Models.IColaborador
	{
		DraleVel.Models.IUsuario DraleVel.Models.IColaborador.Usuario
		{
			get { return this.Usuario; }
		}

		IEnumerable<DraleVel.Models.IColaboradorPerfil> DraleVel.Models.IColaborador.ColaboradorPerfils
		{
			get { return this.ColaboradorPerfils; }
		}
	}
}
