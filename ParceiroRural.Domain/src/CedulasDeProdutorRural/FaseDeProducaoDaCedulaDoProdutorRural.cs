/*
 * Production phase of the note, with display labels: Produzido or AProduzir.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.CedulasDeProdutorRural
{
    public enum FaseDeProducaoDaCedulaDoProdutorRural
    {
        Produzido = 1,
        [Display(Name = "A produzir")]
        AProduzir = 2
    }
}
