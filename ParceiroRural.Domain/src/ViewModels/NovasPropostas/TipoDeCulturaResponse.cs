/*
 * Maps a TipoDeCultura entity to a flat response record, copying its scalar fields and collapsing
 * its technology collection into one flag.
 */
using System.Linq;
using ParceiroRural.Domain.TecnologiaDoTipoDeCulturas;
using ParceiroRural.Domain.TiposDeCultura;

namespace ParceiroRural.Domain.ViewModels.NovasPropostas;

public sealed record TipoDeCulturaResponse
{
    public int Id { get; set; }
    public string Descricao { get; set; }
    public bool SolicitarDataPlantio { get; set; }
    public bool SolicitarTipoDeAdDoSolo { get; set; }
    public bool PossuiTecnologia { get; set; }

    public static TipoDeCulturaResponse Converter(TipoDeCultura tipoDeCultura)
    {
        var response = new TipoDeCulturaResponse
        {
            Id = tipoDeCultura.Id,
            Descricao = tipoDeCultura.Descricao,
            SolicitarDataPlantio = tipoDeCultura.SolicitarDataPlantio,
            SolicitarTipoDeAdDoSolo = tipoDeCultura.SolicitarTipoDeAdDoSolo,
            PossuiTecnologia = tipoDeCultura.TecnologiasDoTipoDeCultura.Any()
        };

        return response;
    }
}
