/*
 * Holds one dashboard counter entry with its quantity, text, link, priority flag and tab.
 */
namespace ParceiroRural.Domain.Dashboard
{
    public sealed class Contador
    {
        public int Quantidade { get; set; }
        public string Texto { get; set; }
        public string Link { get; set; }
        public bool Prioridade { get; set; }
        public string Aba { get; set; }
    }
}
