/*
 * Extension methods that wrap a FiltroDeProposta to narrow or relabel it, so callers can chain
 * them, as in filtro.Unidades(ids).Grupo("Geral"). Condition helpers wrap the filter in
 * FiltroDePropostaExpressao together with an extra proposal predicate. Grupo, ComTexto,
 * ComPrioridade, NaAba and Visibilidade add no condition and instead wrap the filter in decorators
 * that change how it is presented. Each call returns a new wrapper, so the order of a chain
 * decides which wrapper ends up outermost.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.TiposDeEmprestimos.Enums;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.Dashboard.Propostas
{
    internal static class FiltroDePropostaHelper
    {
        public static FiltroDeProposta Criador(this FiltroDeProposta filtro, Usuario usuario)
        {
            return new FiltroDePropostaExpressao(filtro, q => q.IdColaborador == usuario.Id);
        }

        public static FiltroDeProposta NaoCriador(this FiltroDeProposta filtro, Usuario usuario)
        {
            // This is the complement of Criador and matches proposals created by anyone other than
            // this user.
            return new FiltroDePropostaExpressao(filtro, q => q.IdColaborador != usuario.Id);
        }

        public static FiltroDeProposta Tecnico(this FiltroDeProposta filtro, Usuario usuario)
        {
            // A proposal with no technician assigned does not match.
            return new FiltroDePropostaExpressao(filtro, q => q.IdTecnicoAgronomo == usuario.Id);
        }

        public static FiltroDeProposta SemRevendaEDirecionado(this FiltroDeProposta filtro)
        {
            // This is the negation of ComRevendaOuDirecionado: the proposal has no resellers,
            // BndesPessoaJuridica is false and the operation type is not Bndes.
            return new FiltroDePropostaExpressao(filtro, q => !q.Revendas.Any()
                                                            && q.TipoDeEmprestimo.BndesPessoaJuridica == false
                                                            && q.TipoDeEmprestimo.TipoDeOperacao != TipoDeOperacao.Bndes);
        }

        public static FiltroDeProposta SemRenovaocaSimplificada(this FiltroDeProposta filtro)
        {
            // This is the complement of ComRenovaocaSimplificada.
            return new FiltroDePropostaExpressao(filtro, q => q.TipoDeEmprestimo.RenovacaoSimplificada == false);
        }

        public static FiltroDeProposta ComRevendaOuDirecionado(this FiltroDeProposta filtro)
        {
            return new FiltroDePropostaExpressao(filtro, q => q.Revendas.Any()
                                                                || q.TipoDeEmprestimo.BndesPessoaJuridica
                                                                || q.TipoDeEmprestimo.TipoDeOperacao == TipoDeOperacao.Bndes);
        }

        public static FiltroDeProposta ComRenovaocaSimplificada(this FiltroDeProposta filtro)
        {
            return new FiltroDePropostaExpressao(filtro, q => q.TipoDeEmprestimo.RenovacaoSimplificada);
        }

        public static FiltroDeProposta SemCheckout(this FiltroDeProposta filtro, Usuario usuario)
        {
            // Matches proposals that nobody has checked out or that another user has checked out.
            // EmCheckout covers the remaining case, proposals held by this user.
            return new FiltroDePropostaExpressao(filtro, q => q.IdColaboradorCheckout == null || q.IdColaboradorCheckout != usuario.Id);
        }

        public static FiltroDeProposta EmCheckout(this FiltroDeProposta filtro, Usuario usuario)
        {
            return new FiltroDePropostaExpressao(filtro, q => q.IdColaboradorCheckout == usuario.Id);
        }

        public static FiltroDeProposta Grupo(this FiltroDeProposta filtro, string grupo)
        {
            return new FiltroDePropostaGrupoDecorator(filtro, grupo);
        }

        public static FiltroDeProposta Unidades(this FiltroDeProposta filtro, IEnumerable<int> idsUnidadeDeAtendimento)
        {
            // The id sequence is captured as given, and an empty sequence matches no proposal.
            return new FiltroDePropostaExpressao(filtro, q => idsUnidadeDeAtendimento.Contains(q.IdUnidadeAtendimento));
        }

        public static FiltroDeProposta ComTexto(this FiltroDeProposta filtro, string texto)
        {
            return new FiltroDePropostaTextoDecorator(filtro, texto);
        }

        public static FiltroDeProposta GerenteTecnico(this FiltroDeProposta filtro, IEnumerable<int> idsTecnicosGerenciados)
        {
            // Proposals without a technician are excluded before Value is read. With ids {3, 7}, a
            // proposal whose technician is 7 matches, while one with no technician does not.
            return new FiltroDePropostaExpressao(filtro, q => q.IdTecnicoAgronomo != null && idsTecnicosGerenciados.Contains(q.IdTecnicoAgronomo.Value));
        }

        public static FiltroDeProposta SemPreAprovado(this FiltroDeProposta filtro)
        {
            // Keeps proposals that have no pre-approval record or whose pre-approval is not
            // approved.
            return new FiltroDePropostaExpressao(filtro, q => q.PreAprovado == null || !q.PreAprovado.Aprovado);
        }

        public static FiltroDeProposta ComPrioridade(this FiltroDeProposta filtro)
        {
            return new FiltroDePropostaPrioridadeDecorator(filtro);
        }

        public static FiltroDeProposta NaAba(this FiltroDeProposta filtro, string aba)
        {
            return new FiltroDePropostaAbaDecorator(filtro, aba);
        }

        public static FiltroDeProposta Visibilidade(this FiltroDeProposta filtro, bool visivel)
        {
            return new FiltroDePropostaVisivelDecorator(filtro, visivel);
        }

        public static FiltroDeProposta SemBndes(this FiltroDeProposta filtro)
        {
            // SemBndes and ComBndes split proposals by TipoDeOperacao alone. The reseller helpers
            // above also check BndesPessoaJuridica.
            return new FiltroDePropostaExpressao(filtro, q => q.TipoDeEmprestimo.TipoDeOperacao != TipoDeOperacao.Bndes);
        }

        public static FiltroDeProposta ComBndes(this FiltroDeProposta filtro)
        {
            return new FiltroDePropostaExpressao(filtro, q => q.TipoDeEmprestimo.TipoDeOperacao == TipoDeOperacao.Bndes);
        }

        public static FiltroDeProposta ComMarcacaoDePendencia(this FiltroDeProposta filtro, Usuario usuario)
        {
            // Matches when this user marked any attachment pendency on the proposal. A proposal
            // with no pendencies does not match.
            return new FiltroDePropostaExpressao(filtro, q => q.PendenciasDeAnexos.Any(a => a.IdColaboradorMarcouComoPendencia == usuario.Id));
        }
    }
}
