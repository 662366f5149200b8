/*
 * A frequently asked question with its answer and a list of access records.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class PerguntaFrequenteViewModel
    {
        public int Id { get; set; }

        public string Pergunta { get; set; }

        public string Resposta { get; set; }

        public List<AcessoAPerguntaFrequenteViewModel> Acessos { get; set; }
    }
}
