using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using TelroZa.Context;
using PrivatraUtil3;

namespace DraleVel.Componentes
{
    public static class AssinanteRequestHelper
    {
        /// <summary>
        /// Signers of the Sureg analysis posted as assinantes[n].Id, .Nome, .Telefone, .Email,
        /// .GuardaChuva and .Tipo (1 associate, 2 guarantor, 3 agronomist).
        /// </summary>
        public static IEnumerable<Assinante> Assinantes(this HttpRequestBase request)
        {
            var campos = request.Form.AllKeys.Where(q => q.StartsWith("assinantes") && q.EndsWith("Nome"));

            foreach (var campo in campos)
            {
                var numero = Regex.Replace(campo, @"[^0-9-]", "").ToInt32();

                yield return new Assinante
                {
                    Id = request.Form[$"assinantes[{numero}].Id"].ToInt32(0),
                    Nome = request.Form[$"assinantes[{numero}].Nome"],
                    Telefone = request.Form[$"assinantes[{numero}].Telefone"].IsEmptyThenNull(),
                    Email = request.Form[$"assinantes[{numero}].Email"].IsEmptyThenNull(),
                    GuardaChuva = request.Form[$"assinantes[{numero}].GuardaChuva"].ToBoolean(),
                    Tipo = request.Form[$"assinantes[{numero}].Tipo"].ToInt32(0)
                };
            }
        }
    }
}
