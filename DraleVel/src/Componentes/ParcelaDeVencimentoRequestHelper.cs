/*
 * Reads the indexed "parcelas[n]" rows of the posted form into ParcelaDeVencimento objects,
 * lazily, one per posted ".Id" key; rows without an Id key are skipped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using TelroZa.Context;
using PrivatraUtil3;

namespace DraleVel.Componentes
{
    public static class ParcelaDeVencimentoRequestHelper
    {
        public static IEnumerable<ParcelaDeVencimento> ParcelasDeVencimento(this HttpRequestBase request)
        {
            var campos = request.Form.AllKeys.Where(q => q.StartsWith("parcelas") && q.EndsWith("Id"));

            foreach (var campo in campos)
            {
                // The index is the digits left after stripping, e.g. "parcelas[3].Id" gives 3; it
                // then rebuilds the row's Vencimento, Valor and Imediata keys.
                var numero = Regex.Replace(campo, @"[^0-9-]", "").ToInt32();
                var id = request.Form[$"{"parcelas"}[{numero}].Id"].ToInt32(0);
                // Vencimento stays nullable, unlike Valor, which is read with 0 as its fallback.
                var venciemntoParcela = request.Form[$"{"parcelas"}[{numero}].Vencimento"].ToDateTimeOrNull();
                var valorParcela = request.Form[$"{"parcelas"}[{numero}].Valor"].ToDecimal(0m);
                var imediata = request.Form[$"{"parcelas"}[{numero}].Imediata"].ToBoolean();

                yield return new ParcelaDeVencimento
                {
                    Id = id,
                    Vencimento = venciemntoParcela,
                    Valor = valorParcela,
                    Imediata = imediata
                };
            }
        }
    }
}
