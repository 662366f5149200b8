/*
 * Evaluator kinds with display labels, plus a contract generating an evaluation for an id and
 * evaluator; Cliente is 60, not 3, so stored values are not contiguous.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.Avaliacoes
{
    public enum Avaliador
    {
        [Display(Name = "Agência")]
        Agencia = 1,
        [Display(Name = "Sede")]
        Sureg = 2,

        [Display(Name = "Cliente")]
        Cliente = 60
    }

    public interface IGeradorDeAvaliacoes
    {
        void Gerar(int id, Avaliador avaliador);
    }
}
