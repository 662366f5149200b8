/*
 * Flattens a subculture together with its parent crop type into one read model for display. The
 * crop type's description, unit and request flags are copied alongside the subculture's own
 * fields.
 */
using ParceiroRural.Domain.TiposDeCultura;

namespace ParceiroRural.Domain.ViewModels;

/// <summary>
/// Holds only the subculture's own columns, which are shared by the richer read model below.
/// </summary>
public record TipoDeSubculturaBaseViewModel
{
    public int Id { get; set; }
    public string Descricao { get; set; }
    public decimal Valor { get; set; }
    public int IdTipoCultura { get; set; }
}

public sealed record TipoDeSubculturaViewModel : TipoDeSubculturaBaseViewModel
{
    public string Nome { get; set; }
    public string NomeDoTipoDeCultura { get; set; }
    public string UnidadeMedidaDoTipoDeCultura { get; set; }
    public bool SolicitarTipoDeAdDoSolo { get; set; }
    public bool SolicitarSafra { get; set; }
    public bool AtividadeBovina { get; set; }
    public bool Agricola { get; set; }
    public bool Pecuaria { get; set; }
    public bool AtividadeAvicola { get; set; }
    public bool SolicitarDataPlantio { get; set; }

    /// <summary>
    /// Returns null for a null subculture. The TipoDeCultura navigation, however, must be loaded,
    /// because it is dereferenced without a check.
    /// </summary>
    public static TipoDeSubculturaViewModel Converter(TipoDeSubcultura tipoDeSubcultura)
    {
        if (tipoDeSubcultura is null)
            return null;

        var tipoDeCultura = tipoDeSubcultura.TipoDeCultura;

        // Nome joins both descriptions with " - ", so crop "Soja" with subculture "Precoce"
        // becomes "Soja - Precoce". All boolean flags come from the parent crop type, not from the
        // subculture.
        return new TipoDeSubculturaViewModel
        {
            Id = tipoDeSubcultura.Id,
            Descricao = tipoDeSubcultura.Descricao,
            Valor = tipoDeSubcultura.Valor,
            IdTipoCultura = tipoDeSubcultura.IdTipoCultura,
            NomeDoTipoDeCultura = tipoDeCultura.Descricao,
            Nome = $"{tipoDeCultura.Descricao} - {tipoDeSubcultura.Descricao}",
            UnidadeMedidaDoTipoDeCultura = tipoDeCultura.UnidadeMedida,
            SolicitarTipoDeAdDoSolo = tipoDeCultura.SolicitarTipoDeAdDoSolo,
            SolicitarSafra = tipoDeCultura.SolicitarSafra,
            AtividadeBovina = tipoDeCultura.AtividadeBovina,
            Agricola = tipoDeCultura.Agricola,
            Pecuaria = tipoDeCultura.Pecuaria,
            AtividadeAvicola = tipoDeCultura.AtividadeAvicola,
            SolicitarDataPlantio = tipoDeCultura.SolicitarDataPlantio
        };
    }
}
