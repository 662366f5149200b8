/*
 * Turns every posted "Campo_<campo>_<anexo>" field into a Resposta, taking both ids from the
 * underscore-separated key and the field's value as the description.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TelroZa.Context;
using PrivatraUtil3;

namespace DraleVel.Componentes
{
    public static class RespostasRequestHelper
    {
        public static IEnumerable<Resposta> Respostas(this HttpRequestBase request) // Vem do Form
        {
            var camposEncontrados = request.Form.AllKeys.Where(a => a.StartsWith("Campo_")).ToList();

            foreach (var campoEncontrado in camposEncontrados)
            {
                // The key needs at least two underscores; "Campo_5" alone makes campo[2] throw.
                var campo = campoEncontrado.Split('_');

                var idCampo = campo[1].ToInt32(0);
                var idAnexo = campo[2].ToInt32(0);
                var descricao = request.Form[campoEncontrado];

                // A checked MVC checkbox posts alongside its hidden false field as "true,false";
                // this reduces it to "true".
                if (descricao == "true,false")
                {
                    descricao = "true";
                }

                yield return new Resposta
                {
                    IdAnexo = idAnexo,
                    IdCampo = idCampo,
                    Descricao = descricao
                };
            }
        }
    }
}
