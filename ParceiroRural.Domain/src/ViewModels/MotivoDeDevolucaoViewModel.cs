/*
 * The static Converter turns a MotivoDeDevolucao into an id-and-name view model.
 */
using ParceiroRural.Domain.MotivosDeDevolucao;

namespace ParceiroRural.Domain.ViewModels
{
    public class MotivoDeDevolucaoViewModel
    {
        public int Id { get; set; }
        public string Nome { get; set; }

        public static MotivoDeDevolucaoViewModel Converter(MotivoDeDevolucao motivo)
        {
            // A null motivo returns null rather than throwing.
            if (motivo == null)
                return null;

            return new MotivoDeDevolucaoViewModel
            {
                Id = motivo.Id,
                Nome = motivo.Nome
            };
        }
    }
}
