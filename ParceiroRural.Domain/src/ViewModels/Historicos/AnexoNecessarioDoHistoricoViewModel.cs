/*
 * Copies an AnexoNecessario's Id, Descricao and LocalUso into a mutable record that
 * HistoricoViewModel uses as a dictionary key. Being a record, equal field values compare as equal
 * keys.
 */
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.AnexosNecessarios.Enums;

namespace ParceiroRural.Domain.ViewModels.Historicos;

public sealed record AnexoNecessarioDoHistoricoViewModel
{
    public AnexoNecessarioDoHistoricoViewModel()
    {
    }

    /// <summary>
    /// The values are copied once, so later changes to the source entity do not show here.
    /// </summary>
    public AnexoNecessarioDoHistoricoViewModel(AnexoNecessario anexoNecessario) 
    {
        Id = anexoNecessario.Id;
        Descricao = anexoNecessario.Descricao;
        LocalUso = anexoNecessario.LocalUso;
    }

    public int Id { get; set; }
    public string Descricao { get; set; }
    public LocalDeUso LocalUso { get; set; }
}
