/*
 * Ties a Proagro insurance record to an EmpresaDePericia id, together with an opinion text.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class SeguroProagroAcionadoViewModel
    {
        public int IdSeguroProagro { get; set; }

        public int IdEmpresaDePericia { get; set; }

        public string Parecer { get; set; }
    }
}
