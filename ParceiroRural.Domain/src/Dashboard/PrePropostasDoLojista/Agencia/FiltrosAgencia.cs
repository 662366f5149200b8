/*
 * Builds the agency-side dashboard filters for one user. The constructor reads the user's
 * service-unit ids and then runs Gerar. Gerar adds one agency-analysis filter, limited to those
 * units, only when UsuarioHelper reports the user as both collaborator and creator.
 */
using System.Collections.Generic;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.PrePropostasDoLojista.Geral;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Dashboard.PrePropostasDoLojista.Agencia
{
    public sealed class FiltrosAgencia : List<FiltroDePrePropostaDoLojista>
    {
        private readonly List<int> _idsDasUnidadesDeAtendimento;
        private readonly Usuario _usuario;

        public FiltrosAgencia(Usuario usuario)
        {
            _usuario = usuario;
            _idsDasUnidadesDeAtendimento = UsuarioHelper.IdsDasUnidades(usuario);
            Gerar();
        }

        private void Gerar()
        {
            if (UsuarioHelper.EhColaborador(_usuario) && UsuarioHelper.EhCriador(_usuario))
            {
                Add(new FiltroPropostaEmAnaliseNaAgencia().ComTexto("Aguardando sequência da agência (lojista)").Unidades(_idsDasUnidadesDeAtendimento));
                // Each chained result is written back through base[i], so the list holds whatever
                // NaAba and Grupo return rather than the original item.
                for (var i = 0; i < Count; i++)
                    base[i] = this[i].NaAba("Revenda").Grupo("Direcionado");
            }
        }
    }
}
