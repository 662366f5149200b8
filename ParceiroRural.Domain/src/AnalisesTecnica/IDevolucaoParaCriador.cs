/*
 * Returns a proposal from technical analysis to its creator.
 */
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.AnalisesTecnica
{
    public interface IDevolucaoParaCriador
    {
        void Devolver(Proposta proposta);
    }
}
