using ParceiroRural.Domain.ViewModels.AnalisesDaSureg;

namespace ParceiroRural.Domain.AnalisesSureg
{
    public interface ISalvadorDeAnaliseSureg
    {
        /// <summary>
        /// Returns false and fills erro on failure instead of throwing.
        /// </summary>
        bool Salvar(
            PropostaEmAnaliseDaSuregViewModel analise,
            int idUsuario,
            out string erro);
    }
}
