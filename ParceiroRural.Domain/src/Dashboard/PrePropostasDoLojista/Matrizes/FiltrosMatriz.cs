/*
 * Builds the filter set for a user who is the lojista's matriz. The constructor adds seven filters
 * covering matriz analysis, returns from the agency (marked priority) and each later stage. Each
 * filter is then tagged with the Revenda tab, the Geral group and ParaLoja for this user.
 */
using System.Collections.Generic;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.PrePropostasDoLojista.Geral;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Dashboard.PrePropostasDoLojista.Matrizes
{
    public sealed class FiltrosMatriz : List<FiltroDePrePropostaDoLojista>
    {
        private readonly Usuario _usuario;

        public FiltrosMatriz(Usuario usuario)
        {
            _usuario = usuario;
            Gerar();
        }
        
        private void Gerar()
        {
            if (!UsuarioHelper.EhMatrizDoLojista(_usuario))
                return;

            Add(new FiltroPropostaEmAnalise().ComTexto("Matriz"));
            Add(new FiltroPropostaEmAnaliseDevolvidaPelaAgencia().ComTexto("Matriz - devolvida pela agência").ComPrioridade());
            Add(new FiltroPropostaEmAnaliseNaAgencia());
            Add(new FiltroPropostaEmAnaliseTecnica());
            Add(new FiltroPropostaEmAnaliseNaSede());
            Add(new FiltroPropostaEmAnaliseNaGop());
            Add(new FiltroPropostaComKitLiberado());

            // The Geral group is the same one the generator gives FiltroTodas, so Gerar shows
            // these counters in the same panel. These filters are narrowed with ParaLoja rather
            // than LojistaCriador.
            for (var i = 0; i < Count; i++)
                base[i] = this[i].NaAba("Revenda").Grupo("Geral").ParaLoja(_usuario);
        }
    }
}
