/*
 * Builds an Associado from three posted form fields, as an extension on the MVC request; nothing
 * is read from storage, so the object holds only the id, Celular and SMS choice the form sent.
 */
using System.Web;
using TelroZa.Context;
using PrivatraUtil3;

namespace DraleVel.Componentes
{
    public static class AssociadoHelper
    {
        public static Associado Associado(this HttpRequestBase request)
        {
            var id = request.Form["IdAssociado"].ToInt32();
            var celular = request.Form["CelularAssociado"];
            var gostariaDeReceberInformacoesViaSms = request.Form["GostariaDeReceberInformacoesViaSmsAssociado"].ToBoolean();

            return new Associado
            {
                Id = id,
                Celular = celular,
                GostariaDeReceberInformacoesViaSms = gostariaDeReceberInformacoesViaSms
            };
        }
    }
}
