/*
 * Mirrors a dynamic Campo domain entity as a view model with its type, name, order, and required
 * and active flags, built through the static Converter.
 */
using ParceiroRural.Domain.CamposDinamicos;
using ParceiroRural.Domain.CamposDinamicos.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class CampoViewModel
    {
        public int Id { get; set; }
        public int IdAnexoNecessario { get; set; }
        public TipoDeCampo TipoDeCampo { get; set; }
        public string Nome { get; set; }
        public int Ordem { get; set; }
        public bool Obrigatorio { get; set; }
        public bool Ativo { get; set; }

        /// <summary>
        /// Returns null for null input; otherwise it copies each of the seven properties one by
        /// one. A property added to Campo won't appear here until it is copied as well.
        /// </summary>
        public static CampoViewModel Converter(Campo campo)
        {
            if (campo == null)
            {
                return null;
            }

            return new CampoViewModel()
            {
                Id = campo.Id,
                IdAnexoNecessario = campo.IdAnexoNecessario,
                TipoDeCampo = campo.TipoDeCampo,
                Nome = campo.Nome,
                Ordem = campo.Ordem,
                Obrigatorio = campo.Obrigatorio,
                Ativo = campo.Ativo
            };
        }
    }
}
