/*
 * Saves one AnaliseTecnicaMatricula record passed in whole.
 */
namespace ParceiroRural.Domain.AnalisesTecnica
{
    public interface ISalvadorDeAnaliseTecnicaMatricula
    {
        void Salvar(AnaliseTecnicaMatricula analiseTecnicaMatricula);
    }
}
