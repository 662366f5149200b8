/*
 * The static Conveter copies a Finalidade entity into this view model, keeping its id, code, name
 * and loan-type id.
 */
using ParceiroRural.Domain.Finalidades;

namespace ParceiroRural.Domain.ViewModels
{
    public class FinalidadeViewModel
    {
        public int Id { get; set; }
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public int IdTipoEmprestimo { get; set; }

        public static FinalidadeViewModel Conveter(Finalidade finalidade)
        {
            // Returns null for null input, so a missing entity maps to a missing view model
            // without an exception.
            if (finalidade == null)
                return null;

            return new FinalidadeViewModel
            {
                Id = finalidade.Id,
                Codigo = finalidade.Codigo,
                Nome = finalidade.Nome,
                IdTipoEmprestimo = finalidade.IdTipoEmprestimo
            };
        }
    }
}
