/*
 * Saves a crop type from a TipoDeCulturaViewModel rather than from a domain entity.
 */
using ParceiroRural.Domain.ViewModels;

namespace ParceiroRural.Domain.TiposDeCultura
{
    public interface ISalvadorDeTipoDeCultura
    {
        void Salvar(TipoDeCulturaViewModel tipoDeCultura);
    }
}
