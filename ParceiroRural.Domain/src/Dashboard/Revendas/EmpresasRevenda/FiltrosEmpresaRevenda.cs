/*
 * Filter list for a seller user, filled in full by the constructor. It adds ten filters in a fixed
 * order: the "all" filter is visible only on the search screen, and the pending-regularization
 * filter is flagged as a priority. Every entry is then wrapped so that it shows in tab "Revenda",
 * in group "Minhas revendas", and only for requests whose seller belongs to the user's resale
 * company.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Revendas.Geral;
using ParceiroRural.Domain.Dashboard.Revendas.UnidadesAtendimento;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Dashboard.Revendas.EmpresasRevenda
{
    public sealed class FiltrosEmpresaRevenda : List<FiltroDeRevenda>
    {
        private readonly Usuario _usuario;
        private readonly bool _telaDePesquisa;

        public FiltrosEmpresaRevenda(Usuario usuario, bool telaDePesquisa)
        {
            _usuario = usuario;
            _telaDePesquisa = telaDePesquisa;
            // Gerar reads both fields, so they must be assigned before it runs.
            Gerar();
        }

        private void Gerar()
        {
            Add(new FiltroTodas().Visibilidade(_telaDePesquisa));
            Add(new FiltroEmEdicao());
            Add(new FiltroSequenciaDaAgencia());
            Add(new FiltroAguardandoSequenciaDoTecnicoAgronomo());
            Add(new FiltroAguardandoAnalise());
            Add(new FiltroAguardandoAssinatura());
            Add(new FiltroSolicitacoesDePagamentoEnviadosAoBndes());
            Add(new FiltroKitLiberadoParaImpressao());
            Add(new FiltroAguardandoRegularizacaoDePendencias().ComPrioridade());
            Add(new FiltroFinalizadosNosUltimos30Dias());

            // Each entry is replaced in place, so the order is kept. The last wrapper, the company
            // restriction from RevendaCriador, becomes the outermost, and the dashboard later sets
            // Id on that object.
            for (var i = 0; i < Count; i++)
                this[i] = this[i].NaAba("Revenda").Grupo("Minhas revendas").RevendaCriador(_usuario);
        }
    }
}
