/*
 * Defines a flat, settable data shape of seven values, one of which is typed by the imported
 * LocalDeUso enum.
 */
using ParceiroRural.Domain.AnexosNecessarios.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    /// <summary>
    /// Because this is a record, two instances are equal when all seven property values match, not
    /// when they are the same object.
    /// </summary>
    public sealed record AnexoNecessarioListViewModel
    {
        public int Id { get; set; }
        public string? Descricao { get; set; }
        public string? DicaAoAnexar { get; set; }
        public LocalDeUso LocalUso { get; set; }
        public bool Ativo { get; set; }
        public bool Obrigatorio { get; set; }
        public int Ordem { get; set; }
    }
}
