/*
 * Edit model for a technician that holds its user record, an optional manager id and a
 * TecnicosAgronomos array of TecnicoAgronomoGerenciadoViewModel entries, which is null unless
 * assigned.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class TecnicoAgronomoViewModel
    {
        public int IdUsuario { get; set; }
        public int? IdGerente { get; set; }
        public int? IdEmpresaDePericia { get; set; }
        public bool Gerente { get; set; }
        public string ContaCorrenteParaAstec { get; set; }
        public UsuarioViewModel Usuario { get; set; }
        public TecnicoAgronomoGerenciadoViewModel[] TecnicosAgronomos { get; set; }
    }
}
