/*
 * Maps an attachment status to a colour and a priority number for analyses.
 */
using ParceiroRural.Domain.AnalisesSureg.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class ConfiguracaoPrioridadeAnaliseViewModel
    {
        public StatusDoAnexo StatusAnexo { get; set; }
        public string Cor { get; set; }
        public int Prioridade { get; set; }
    }
}
