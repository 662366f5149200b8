/*
 * Identifies a technician by user id, name and email, with optional IdGerente and
 * IdEmpresaDePericia references.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public class TecnicoAgronomoGerenciadoViewModel
    {
        public int IdUsuario { get; set; }
        public int? IdGerente { get; set; }
        public int? IdEmpresaDePericia { get; set; }
        public string Nome { get; set; }
        public string Email { get; set; }
    }
}
