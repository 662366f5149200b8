/*
 * Defines the dashboard filters an analista Sureg sees, along with the status predicates that
 * three of them use. FiltrosAnalistaSureg.Filtros builds three lists (own-analysis proposals,
 * Revenda tab entries and ready offers), each gated by the user's roles, and joins them with
 * Union. Each entry is a base filter wrapped by FiltroDePropostaHelper calls, with the innermost
 * call applied first, and a final loop stamps a group name onto every entry. For Revenda tab
 * entries that loop also stamps a tab name. The filter classes pair a FiltroDePesquisa value with
 * a predicate over Proposta.Status, built as an expression tree rather than a compiled delegate.
 */
using ParceiroRural.Domain.Dashboard;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Dashboard.OfertasProntas.AnalistaSureg;
using ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta;
using ParceiroRural.Domain.Dashboard.Propostas.Geral;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.AnalistaSureg
{
    /// <summary>
    /// Matches only proposals in DevolvidoDaRegularizacaoDeAnexo; Revendas combines it with
    /// SemCheckout and with either ComRevendaOuDirecionado or ComRenovaocaSimplificada.
    /// </summary>
    internal sealed class FiltroPropostaEmAnaliseSuregDevolvidoDaRegularizacaoRevenda : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaEmAnaliseSuregDevolvidoDaRegularizacaoRevenda;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => p.Status == StatusDaProposta.DevolvidoDaRegularizacaoDeAnexo;
        }
    }

    internal sealed class FiltroPropostaEmAnaliseSuregDevolvidoPeloCoordenador : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaEmAnaliseSuregDevolvidoPeloCoordenador;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => p.Status == StatusDaProposta.AnaliseSuregDevolvidoPeloCoordenador;
        }
    }

    /// <summary>
    /// Uses the same status set as FiltroPropostaEmAnaliseSuregGeral, and the two differ only in
    /// their FiltroDePesquisa value and in their wrappers. In FiltrosAnalistaSureg this one gets
    /// EmCheckout while the general one gets SemCheckout.
    /// </summary>
    internal sealed class FiltroPropostaPendenteDaMinhaAnaliseSureg : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaPendenteDaMinhaAnaliseSureg;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // ToList makes a new list from the shared AnaliseSureg group, so adding
            // DevolvidoDaRegularizacaoDeAnexo leaves the group itself unchanged; the expression
            // captures this copy and checks it with Contains.
            var statuses = StatusDaPropostaAgrupado.AnaliseSureg.ToList();
            statuses.Add(StatusDaProposta.DevolvidoDaRegularizacaoDeAnexo);
            return p => statuses.Contains(p.Status);
        }
    }

    internal sealed class FiltrosAnalistaSureg : FiltrosBase
    {
        public FiltrosAnalistaSureg(IConfiguracoes configuracoes, Usuario usuario, bool telaDePesquisa) : base(configuracoes, usuario, telaDePesquisa)
        {
        }

        /// <summary>
        /// Enumerable.Union yields Propostas first, then Revendas, then OfertasProntas, skipping
        /// any entry equal to one already yielded; all three lists are built as soon as Filtros is
        /// called.
        /// </summary>
        public override IEnumerable<FiltroDeProposta> Filtros()
        {
            return Propostas().Union(Revendas()).Union(OfertasProntas());
        }

        private IEnumerable<FiltroDeProposta> Propostas()
        {
            var retorno = new List<FiltroDeProposta>();

            // Non-analysts get no entries from this list, although Revendas may still return
            // entries for them.
            if (!UsuarioHelper.EhAnalistaSureg(Usuario))
            {
                return retorno;
            }

            // Read the nesting inside out: the general Sureg filter is wrapped by
            // SemRevendaEDirecionado, then SemRenovaocaSimplificada, SemPreAprovado, SemCheckout
            // for this Usuario, and finally ComPrioridade. The next two lines follow the same
            // pattern for pre-approved and own-checkout proposals, but without SemPreAprovado.
            retorno.Add(FiltroDePropostaHelper.ComPrioridade(FiltroDePropostaHelper.SemCheckout(FiltroDePropostaHelper.SemPreAprovado(FiltroDePropostaHelper.SemRenovaocaSimplificada(FiltroDePropostaHelper.SemRevendaEDirecionado(new FiltroPropostaEmAnaliseSuregGeral()))), Usuario)));
            retorno.Add(FiltroDePropostaHelper.ComPrioridade(FiltroDePropostaHelper.SemCheckout(FiltroDePropostaHelper.SemRenovaocaSimplificada(FiltroDePropostaHelper.SemRevendaEDirecionado(new FiltroPropostaEmAnaliseSuregPreAprovada())), Usuario)));
            retorno.Add(FiltroDePropostaHelper.ComPrioridade(FiltroDePropostaHelper.EmCheckout(FiltroDePropostaHelper.SemRenovaocaSimplificada(FiltroDePropostaHelper.SemRevendaEDirecionado(new FiltroPropostaPendenteDaMinhaAnaliseSureg())), Usuario)));
            retorno.Add(new FiltroPropostaAguardandoAlcadaCoordenador());
            retorno.Add(FiltroDePropostaHelper.ComPrioridade(new FiltroPropostaEmAnaliseSuregDevolvidoPeloCoordenador()));
            // FiltroPropostaComAnexosPendentesDeAnalise appears twice: here with custom text,
            // priority and ComMarcacaoDePendencia for this user, and again further down with no
            // wrappers.
            retorno.Add(FiltroDePropostaHelper.ComMarcacaoDePendencia(FiltroDePropostaHelper.ComPrioridade(FiltroDePropostaHelper.ComTexto(new FiltroPropostaComAnexosPendentesDeAnalise(), "Minhas marcações de pendências")), Usuario));
            retorno.Add(FiltroDePropostaHelper.ComPrioridade(new FiltroPropostaComAnexosPendentesVencidos(Configuracoes)));
            retorno.Add(new FiltroPropostaComAnexosPendentesDeAnalise());
            retorno.Add(new FiltroPropostaAguardandoAjustesDaAnalise());
            retorno.Add(new FiltroPropostaAguardandoAjustesDaAnaliseComPrazoFinalizado());

            // Grupo is applied last, so it becomes the outermost wrapper of every entry, including
            // those added with no other wrapper.
            for (int i = 0; i < retorno.Count; i++)
            {
                retorno[i] = FiltroDePropostaHelper.Grupo(retorno[i], "Aguardando análise da célula analista");
            }

            return retorno;
        }

        private IEnumerable<FiltroDeProposta> Revendas()
        {
            var retorno = new List<FiltroDeProposta>();

            // Administrators and users with PodeVisualizarContadorGeral also get the Revenda tab,
            // whereas Propostas and OfertasProntas require EhAnalistaSureg.
            if (!UsuarioHelper.EhAnalistaSureg(Usuario) && !UsuarioHelper.EhAdministrador(Usuario) && !UsuarioHelper.PodeVisualizarContadorGeral(Usuario))
            {
                return retorno;
            }

            // Holds six base filters, each restricted by ComRevendaOuDirecionado. The simplificada
            // list below uses the same six in the same order with ComRenovaocaSimplificada
            // instead, so each state appears under both groups.
            List<FiltroDeProposta> comum = new List<FiltroDeProposta>(6)
            {
                FiltroDePropostaHelper.ComRevendaOuDirecionado(FiltroDePropostaHelper.ComTexto(new FiltroPropostaEmEdicao(), "Em edição na agência")),
                FiltroDePropostaHelper.ComRevendaOuDirecionado(new FiltroPropostaEmAnaliseTecnica()),
                FiltroDePropostaHelper.SemCheckout(FiltroDePropostaHelper.ComRevendaOuDirecionado(new FiltroPropostaEmAnaliseSureg()), Usuario),
                FiltroDePropostaHelper.EmCheckout(FiltroDePropostaHelper.ComRevendaOuDirecionado(new FiltroPropostaPendenteDaMinhaAnaliseSureg()), Usuario),
                FiltroDePropostaHelper.SemCheckout(FiltroDePropostaHelper.ComRevendaOuDirecionado(new FiltroPropostaEmAnaliseSuregDevolvidoDaRegularizacaoRevenda()), Usuario),
                FiltroDePropostaHelper.ComRevendaOuDirecionado(new FiltroPropostasAguardandoRegularizacaoDeAnexo(Usuario))
            };

            for (int i = 0; i < comum.Count; i++)
            {
                // Grupo is applied before NaAba, which makes NaAba the outermost wrapper; every
                // entry lands in group "Direcionado" on tab "Revenda".
                comum[i] = FiltroDePropostaHelper.NaAba(FiltroDePropostaHelper.Grupo(comum[i], "Direcionado"), "Revenda");
            }

            List<FiltroDeProposta> simplificada = new List<FiltroDeProposta>(6)
            {
                FiltroDePropostaHelper.ComRenovaocaSimplificada(FiltroDePropostaHelper.ComTexto(new FiltroPropostaEmEdicao(), "Em edição na agência")),
                FiltroDePropostaHelper.ComRenovaocaSimplificada(new FiltroPropostaEmAnaliseTecnica()),
                FiltroDePropostaHelper.SemCheckout(FiltroDePropostaHelper.ComRenovaocaSimplificada(new FiltroPropostaEmAnaliseSureg()), Usuario),
                FiltroDePropostaHelper.EmCheckout(FiltroDePropostaHelper.ComRenovaocaSimplificada(new FiltroPropostaPendenteDaMinhaAnaliseSureg()), Usuario),
                FiltroDePropostaHelper.SemCheckout(FiltroDePropostaHelper.ComRenovaocaSimplificada(new FiltroPropostaEmAnaliseSuregDevolvidoDaRegularizacaoRevenda()), Usuario),
                FiltroDePropostaHelper.ComRenovaocaSimplificada(new FiltroPropostasAguardandoRegularizacaoDeAnexo(Usuario))
            };

            for (int i = 0; i < comum.Count; i++)
            {
                simplificada[i] = FiltroDePropostaHelper.NaAba(FiltroDePropostaHelper.Grupo(simplificada[i], "Renovação simplificada"), "Revenda");
            }

            // All comum entries come before the simplificada entries in the result.
            retorno.AddRange(comum);
            retorno.AddRange(simplificada);

            return retorno;
        }

        private IEnumerable<FiltroDeProposta> OfertasProntas()
        {
            // Only analysts get the ready-offer entry; every other user gets an empty array.
            if (!UsuarioHelper.EhAnalistaSureg(Usuario))
            {
                return new FiltroDeProposta[0];
            }

            var retorno = new List<FiltroDeProposta>(1)
            {
                new FiltroOfertasProntasComAnexosPendentesNaSureg()
            };

            for (int i = 0; i < retorno.Count; i++)
            {
                retorno[i] = FiltroDePropostaHelper.NaAba(FiltroDePropostaHelper.Grupo(retorno[i], "Oferta pronta"), "Revenda");
            }

            return retorno;
        }
    }

    /// <summary>
    /// Matches proposals in the AnaliseSureg status group plus DevolvidoDaRegularizacaoDeAnexo. In
    /// Propostas this filter is narrowed by SemPreAprovado, SemCheckout and the revenda and
    /// simplificada exclusions.
    /// </summary>
    internal sealed class FiltroPropostaEmAnaliseSuregGeral : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaEmAnaliseSuregGeral;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            var statuses = StatusDaPropostaAgrupado.AnaliseSureg.ToList();
            statuses.Add(StatusDaProposta.DevolvidoDaRegularizacaoDeAnexo);
            return p => statuses.Contains(p.Status);
        }
    }
}
