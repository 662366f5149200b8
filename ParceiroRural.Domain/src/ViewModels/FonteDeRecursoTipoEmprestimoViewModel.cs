/*
 * Link row between a funding source and a loan type, with the loan type's description carried
 * along for display.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public class FonteDeRecursoTipoEmprestimoViewModel
    {
        public int Id { get; set; }
        public int IdFonteDeRecurso { get; set; }
        public int IdTipoEmprestimo { get; set; }
        public string DescricaoDoTipoDeEmprestimo { get; set; }
    }
}
