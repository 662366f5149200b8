/*
 * Maps the domain record of an environmentally embargoed member to a view model that exposes only
 * the restriction reason.
 */
using ParceiroRural.Domain.MundoAtual;

namespace ParceiroRural.Domain.ViewModels
{
    public class AssociadoSocioambientalEmbargadoViewModel
    {
        public string MotivoDaRestricao { get; set; }

        /// <summary>
        /// Returns null for null input instead of throwing; otherwise it copies only
        /// MotivoDaRestricao.
        /// </summary>
        public static AssociadoSocioambientalEmbargadoViewModel Converter(AssociadoSocioambientalEmbargado socioambientalEmbargado)
        {
            if (socioambientalEmbargado == null)
            {
                return null;
            }

            return new AssociadoSocioambientalEmbargadoViewModel()
            {
                MotivoDaRestricao = socioambientalEmbargado.MotivoDaRestricao
            };
        }
    }
}
