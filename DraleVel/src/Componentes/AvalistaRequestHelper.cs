using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using TelroZa.Context;
using PrivatraUtil3;

namespace DraleVel.Componentes
{
    public static class AvalistaRequestHelper
    {
        /// <summary>
        /// Guarantors posted as avalistas[n].Id, avalistas[n].Patrimonio and avalistas[n].BacenTotal.
        /// </summary>
        public static IEnumerable<Avalista> Avalistas(this HttpRequestBase request)
        {
            var campos = request.Form.AllKeys.Where(q => q.StartsWith("avalistas") && q.EndsWith("Id"));

            foreach (var campo in campos)
            {
                var numero = Regex.Replace(campo, @"[^0-9-]", "").ToInt32();

                yield return new Avalista
                {
                    Id = request.Form[$"avalistas[{numero}].Id"].ToInt32(0),
                    Patrimonio = request.Form[$"avalistas[{numero}].Patrimonio"].ToDecimal(0m),
                    BacenTotal = request.Form[$"avalistas[{numero}].BacenTotal"].ToDecimal(0m)
                };
            }
        }
    }
}
