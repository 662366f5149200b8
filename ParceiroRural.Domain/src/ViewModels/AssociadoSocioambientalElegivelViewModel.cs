/*
 * Copies the questionnaire flags and type from an AssociadoSocioambientalElegivel domain object
 * into a flat view model through the static Converter, which returns null for a null source
 * instead of an empty model.
 */
using ParceiroRural.Domain.MundoAtual;

namespace ParceiroRural.Domain.ViewModels
{
    public class AssociadoSocioambientalElegivelViewModel
    {
        public bool ObrigatorioRealizarQuestionario { get; set; }
        public string TipoDeQuestionario { get; set; }
        public bool QuestionarioAplicado { get; set; }

        public static AssociadoSocioambientalElegivelViewModel Converter(AssociadoSocioambientalElegivel socioambientalElegivel)
        {
            // A null source yields null, so callers must check the result before reading its
            // properties.
            if (socioambientalElegivel == null)
                return null;

            return new AssociadoSocioambientalElegivelViewModel()
            {
                ObrigatorioRealizarQuestionario = socioambientalElegivel.ObrigatorioRealizarQuestionario,
                TipoDeQuestionario = socioambientalElegivel.TipoDeQuestionario,
                QuestionarioAplicado = socioambientalElegivel.QuestionarioAplicado
            };
        }
    }
}
