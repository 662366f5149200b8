/*
 * Maps a Resposta domain object to a view model through Converter, copying its ids and description
 * and filling the nested Campo only when the caller asks for it.
 */
using ParceiroRural.Domain.CamposDinamicos;

namespace ParceiroRural.Domain.ViewModels
{
    public class RespostaViewModel
    {
        public int Id { get; set; }
        public int IdCampo { get; set; }
        public int IdAnexo { get; set; }
        public string Descricao { get; set; }
        public CampoViewModel Campo { get; set; }

        public static RespostaViewModel Converter(Resposta resposta, bool incluirCampo = false)
        {
            // A null source yields null.
            if (resposta == null)
                return null;

            var respostaViewModel = new RespostaViewModel
            {
                Id = resposta.Id,
                IdCampo = resposta.IdCampo,
                IdAnexo = resposta.IdAnexo,
                Descricao = resposta.Descricao
            };

            // Campo stays null by default, so the related field is read and converted only when
            // incluirCampo is true.
            if (incluirCampo)
                respostaViewModel.Campo = CampoViewModel.Converter(resposta.Campo);

            return respostaViewModel;
        }
    }
}
