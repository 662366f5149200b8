/*
 * Points an attachment association row at its attachment.
 */
using TelroZa.Context;
using TelroZa.Context.Interfaces;

namespace TelroZa.Helpers
{
    public static class AssociacaoAnexoHelper
	{
		public static void SalvarAssociacaoAnexo(this ParceiroRuralDataContext context, IAssociacaoAnexo associacaoAnexo)
		{
			string nomeDaClasse = associacaoAnexo.GetType().Name;

			// The table name comes from the runtime class name; the doubled braces leave {0} and
			// {1} as command parameters.
			context.ExecuteCommand($"UPDATE {nomeDaClasse} SET IdAnexo = {{0}} WHERE Id = {{1}}", associacaoAnexo.IdAnexo, associacaoAnexo.Id);
		}
	}
}
