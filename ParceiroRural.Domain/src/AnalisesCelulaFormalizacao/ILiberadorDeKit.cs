/*
 * Releases a proposal's kit from a DadosParaLibrerarKit request; LiberadorDeKit implements it.
 */
using ParceiroRural.Domain.AnalisesCelulaFormalizacao.Models;

namespace ParceiroRural.Domain.AnalisesCelulaFormalizacao
{
    public interface ILiberadorDeKit
    {
        void Liberar(DadosParaLibrerarKit dados);
    }
}
