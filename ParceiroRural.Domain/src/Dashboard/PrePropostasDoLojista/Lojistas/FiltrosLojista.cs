/*
 * Builds the filter set for a lojista user who is not the lojista's matriz. In that case the
 * constructor fills the list with eight filters, from edition through each analysis stage to the
 * released kit. Each filter is then tagged with the Revenda tab, the "Minhas revendas" group and
 * LojistaCriador for this user.
 */
using System.Collections.Generic;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.PrePropostasDoLojista.Geral;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Dashboard.PrePropostasDoLojista.Lojistas
{
    public sealed class FiltrosLojista : List<FiltroDePrePropostaDoLojista>
    {
        private readonly Usuario _usuario;

        public FiltrosLojista(Usuario usuario)
        {
            _usuario = usuario;
            Gerar();
        }
        
        private void Gerar()
        {
            // Matriz users are skipped here and picked up by FiltrosMatriz, which needs the
            // opposite condition, so one user gets at most one of the two sets.
            if (!UsuarioHelper.EhLojista(_usuario) || UsuarioHelper.EhMatrizDoLojista(_usuario))
                return;

            Add(new FiltroPropostaEmEdicao());
            // Only the filter for pre-proposals sent back by the matriz is marked as priority in
            // this set.
            Add(new FiltroPropostaEmEdicaoDevolvidoPelaMatriz().ComPrioridade());
            Add(new FiltroPropostaEmAnalise().ComTexto("Matriz"));
            Add(new FiltroPropostaEmAnaliseNaAgencia());
            Add(new FiltroPropostaEmAnaliseTecnica());
            Add(new FiltroPropostaEmAnaliseNaSede());
            Add(new FiltroPropostaEmAnaliseNaGop());
            Add(new FiltroPropostaComKitLiberado());

            for (var i = 0; i < Count; i++)
                base[i] = this[i]
                    .NaAba("Revenda")
                    .Grupo("Minhas revendas")
                    .LojistaCriador(_usuario);
        }
    }
}
