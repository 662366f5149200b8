/*
 * Links a loan type and a crop type to an exception code, and also carries the crop type name as
 * text.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class CodigoDeExcecaoPelaCulturaViewModel
    {
        public int Id { get; set; }
        public int IdTipoDeEmprestimo { get; set; }
        public int IdTipoDeCultura { get; set; }
        public string Codigo { get; set; }
        public string NomeDoTipoDeCultura { get; set; }
    }
}
