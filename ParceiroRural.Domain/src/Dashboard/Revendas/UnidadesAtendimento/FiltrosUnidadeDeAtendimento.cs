/*
 * Filter list for a collaborator user, filled in by the constructor. It holds two filters: the
 * "all" filter, visible only on the search screen and not restricted by unit, and the
 * sent-to-agency-without-proposal filter with a fixed label, limited to the user's units. Both are
 * then placed in tab "Revenda" and group "Direcionado".
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Revendas.Geral;
using ParceiroRural.Domain.Helpers;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Dashboard.Revendas.UnidadesAtendimento
{
    public sealed class FiltrosUnidadeDeAtendimento : List<FiltroDeRevenda>
    {
        private readonly Usuario _usuario;
        private readonly bool _telaDePesquisa;

        public FiltrosUnidadeDeAtendimento(Usuario usuario, bool telaDePesquisa)
        {
            _usuario = usuario;
            _telaDePesquisa = telaDePesquisa;
            Gerar();
        }

        private void Gerar()
        {
            Add(new FiltroTodas().Visibilidade(_telaDePesquisa));
            Add(new FiltroAguardandoSequenciaDaAgencia().ComTexto("Aguardando sequência da agência (revenda)").Unidades(_usuario.IdsDasUnidades()));

            // The unit restriction wraps only the second filter, before this loop. The tab and
            // group wrappers added here become the outermost layers.
            for (var i = 0; i < Count; i++)
                this[i] = this[i].NaAba("Revenda").Grupo("Direcionado");
        }
    }
}
