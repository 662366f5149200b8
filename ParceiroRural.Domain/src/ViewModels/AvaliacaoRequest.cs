/*
 * Carries an Id, a score that may be null, and a Parecer text.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class AvaliacaoRequest
    {
        public int Id { get; set; }
        public int? Pontuacao { get; set; }
        public string Parecer { get; set; }
    }
}
