/*
 * Contract returning, in one call, the list of proposals for automation.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.Automacoes
{
    public interface IListadorDeAutomacao
    {
        List<PropostaParaAutomacaoListViewModel> Listar();
    }
}
