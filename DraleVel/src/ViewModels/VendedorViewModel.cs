namespace ParceiroRural.Domain.ViewModels
{
    /// <summary>
    /// Seller of a retail company, with its user (as api/Vendedores returns it).
    /// </summary>
    public sealed class VendedorViewModel
    {
        public int IdUsuario { get; set; }
        public int IdEmpresaDeRevenda { get; set; }
        public bool Administrador { get; set; }
        public bool Excluido { get; set; }
        public UsuarioViewModel Usuario { get; set; }
    }
}
