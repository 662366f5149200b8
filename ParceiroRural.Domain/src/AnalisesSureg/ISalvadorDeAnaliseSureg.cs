using ParceiroRural.Domain.ViewModels.AnalisesDaSureg;

namespace ParceiroRural.Domain.AnalisesSureg
{
    public interface ISalvadorDeAnaliseSureg
    {
        /// <summary>
        /// Returns false and fills erro on failure instead of throwing, except for an attachment
        /// marked pending without a pending type, which throws an ExpectedException with the message.
        /// </summary>
        bool Salvar(
            PropostaEmAnaliseDaSuregViewModel analise,
            int idUsuario,
            out string erro);
    }
}
