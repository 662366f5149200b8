/*
 * Per document, tells whether a questionnaire is required, which type it is, and whether it was
 * applied.
 */
namespace ParceiroRural.Domain.MundoAtual
{
    public sealed class AssociadoSocioambientalElegivel
    {
        public int Id { get; set; }

        public string Documento { get; set; }

        public bool ObrigatorioRealizarQuestionario { get; set; }

        public string TipoDeQuestionario { get; set; }

        public bool QuestionarioAplicado { get; set; }
    }
}
