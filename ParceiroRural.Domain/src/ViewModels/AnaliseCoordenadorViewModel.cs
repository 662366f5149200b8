/*
 * Holds a coordinator's note for the analysis identified by IdAnaliseSureg.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public class AnaliseCoordenadorViewModel
    {
        public int IdAnaliseSureg { get; set; }

        public string Observacao { get; set; }
    }
}
