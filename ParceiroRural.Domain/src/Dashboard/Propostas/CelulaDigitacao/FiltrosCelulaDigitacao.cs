/*
 * Builds the typing-cell dashboard filters as two lists joined with Union, which also drops
 * entries its comparer sees as equal. Propostas serves users responsible for typing or Sureg
 * analysts. Dossies serves only users responsible for typing, so a user who is only a Sureg
 * analyst sees the six proposal filters and no dossier ones. Each list labels every entry with its
 * own group title.
 */
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Dossies;
using ParceiroRural.Domain.Dashboard.Propostas.AlcadaCoordenador;
using ParceiroRural.Domain.Dashboard.Propostas.CelulaFormalizacao;
using ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta;
using ParceiroRural.Domain.Dashboard.Propostas.Geral;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Enums;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.Dashboard.Propostas.CelulaDigitacao
{
	internal sealed class FiltrosCelulaDigitacao : FiltrosBase
    {
        public FiltrosCelulaDigitacao(IConfiguracoes configuracoes, Usuario usuario, bool telaDePesquisa) : base(configuracoes, usuario, telaDePesquisa) { }

        public override IEnumerable<FiltroDeProposta> Filtros()
        {
            return Propostas().Union(Dossies());
        }

        private IEnumerable<FiltroDeProposta> Propostas()
        {
            var filtros = new List<FiltroDeProposta>();

            // Either role is enough here. The empty list still lets the Union in Filtros run.
            if (!UsuarioHelper.EhResponsavelPelaDigitacao(Usuario) && !UsuarioHelper.EhAnalistaSureg(Usuario))
                return filtros;

            // Where a step allows it, filters come in pairs: first the queue nobody has checked
            // out, with priority, then the same step under this user's checkout.
            filtros.Add(new FiltroPropostaAguardandoAtualizacaoDoCadastro().ComPrioridade().SemCheckout(Usuario));
            filtros.Add(new FiltroPropostaAtualizacaoDoCadastroSobMeuCheckout().EmCheckout(Usuario));
            // SemBndes keeps BNDES proposals out of this list. The same filter class is reused in
            // Dossies with ComBndes and the Dossiê tab.
            filtros.Add(new FiltroPropostaAguardandoCadastroDaOperacao().ComPrioridade().SemCheckout(Usuario).SemBndes());
            filtros.Add(new FiltroPropostaPendenteDeMeuCadastramentoDaOperacao().EmCheckout(Usuario));
            filtros.Add(new FiltroPropostaAguardandoAprovacaoDoCredito().ComPrioridade().SemBndes());
            filtros.Add(new FiltroPropostaComAnexosPendentesDeAnalise().ComPrioridade());

            // Grupo's result is written back into the list, so the list ends up holding what Grupo
            // returns for each filter.
            for (int i = 0; i < filtros.Count; i++)
                filtros[i] = filtros[i].Grupo("Aguardando análise da célula de digitação");

            return filtros;
        }

        private IEnumerable<FiltroDeProposta> Dossies()
        {
            // This guard is narrower than the one in Propostas, so a user who is only a Sureg
            // analyst gets an empty array here.
            if (!UsuarioHelper.EhResponsavelPelaDigitacao(Usuario))
                return new FiltroDeProposta[] { };

            // The capacity of 4 matches the four entries. The first two reuse proposal filters
            // with ComBndes, the Dossiê tab and their own text. The last two match the first GOP
            // analysis statuses.
            var filtros = new List<FiltroDeProposta>(4)
            {
                new FiltroPropostaAguardandoCadastroDaOperacao()
                    .NaAba("Dossiê")
                    .ComPrioridade()
                    .SemCheckout(Usuario)
                    .ComBndes()
                    .ComTexto("Aguardando inserção na rede colaborativa (BNDES)"),
                new FiltroPropostaAguardandoAprovacaoDoCredito()
                    .NaAba("Dossiê")
                    .ComPrioridade()
                    .ComBndes()
                    .ComTexto("Aguardando aprovação de crédito (BNDES)"),
                new FiltroPropostaEmBndesPrimeiraAnaliseNaGop(),
                new FiltroPropostaEmBndesPrimeiraAnaliseNaGopSolicitacaoDeAjuste()
            };

            for (int i = 0; i < filtros.Count; i++)
                filtros[i] = filtros[i].Grupo("BNDES pré formalística");

            return filtros;
        }
    }
}
