/*
 * Contract saving a whole sequence of Resposta objects in one call.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.CamposDinamicos
{
    public interface ISalvadorDeRespostas
    {
        void Salvar(IEnumerable<Resposta> respostas);
    }
}
