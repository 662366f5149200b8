/*
 * Base for the filters over the shop's pre-proposals, with the extension methods that refine them.
 * Each extension wraps the filter in a new decorator and returns it, so calls can be chained.
 * Where two wrappers set the same member, the outermost one wins. Wrappers that add an expression
 * are ANDed with everything inside them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using IronBug.Helpers;
using LinqKit;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Lojistas;

namespace ParceiroRural.Domain.Dashboard.PrePropostasDoLojista
{
    public abstract class FiltroDePrePropostaDoLojista
    {
        /// <summary>
        /// Assigned by whoever builds the filter list. Decorators don't forward it, so only the
        /// object that gets it carries the value.
        /// </summary>
        public int Id { get; set; }

        public abstract Expression<Func<PrePropostaDoLojista, bool>> Predicate();
        public abstract FiltroDePesquisaDaPrePropostaDoLojista Filtro();
        /// <summary>
        /// Falls back to the display name of the Filtro() enum value unless ComTexto replaces it.
        /// </summary>
        public virtual string Texto() => EnumHelper.DisplayName(Filtro());
        /// <summary>
        /// Null by default, so ungrouped filters share one null-keyed group.
        /// </summary>
        public virtual string Grupo() => null;
        public virtual string Aba() => null;
        public virtual bool Prioridade() => false;
        public virtual bool Visivel() => true;
    }

    public static class FiltroDePrePropostaDoLojistaHelper
    {
        /// <summary>
        /// Keeps only the pre-proposals whose IdLojista equals the user's own Id.
        /// </summary>
        public static FiltroDePrePropostaDoLojista LojistaCriador(this FiltroDePrePropostaDoLojista filtro, Usuario usuario) =>
            new FiltroDePrePropostaDoLojistaExpressao(filtro, q => q.IdLojista == usuario.Id);

        public static FiltroDePrePropostaDoLojista ParaLoja(this FiltroDePrePropostaDoLojista filtro, Usuario usuario) =>
            new FiltroDePrePropostaDoLojistaExpressao(filtro, q => q.Lojista.IdLoja == usuario.Lojista.IdLoja);

        public static FiltroDePrePropostaDoLojista ComPrioridade(this FiltroDePrePropostaDoLojista filtro) => new FiltroDePrePropostaDoLojistaPrioridadeDecorator(filtro: filtro);

        public static FiltroDePrePropostaDoLojista ComTexto(this FiltroDePrePropostaDoLojista filtro, string texto) => new FiltroDePrePropostaDoLojistaTextoDecorator(filtro, texto: texto);

        public static FiltroDePrePropostaDoLojista NaAba(this FiltroDePrePropostaDoLojista filtro, string aba) => new FiltroDePrePropostaDoLojistaAbaDecorator(filtro, aba: aba);

        /// <summary>
        /// The instance Grupo() takes no arguments, so a call with a string resolves to this
        /// extension.
        /// </summary>
        public static FiltroDePrePropostaDoLojista Grupo(this FiltroDePrePropostaDoLojista filtro, string grupo) => new FiltroDePrePropostaDoLojistaGrupoDecorator(filtro, grupo: grupo);
        public static FiltroDePrePropostaDoLojista Visibilidade(this FiltroDePrePropostaDoLojista filtro, bool visibilidade) => new FiltroDePrePropostaDoLojistaVisibilidadeDecorator(filtro: filtro, visibilidade: visibilidade);

        /// <summary>
        /// Uses the pre-proposal's own unit when it is set and falls back to the associate's unit
        /// otherwise. With ids {4, 7}, a record with unit 9 is excluded even if its associate is in
        /// unit 4.
        /// </summary>
        public static FiltroDePrePropostaDoLojista Unidades(this FiltroDePrePropostaDoLojista filtro, IEnumerable<int> idsUnidadeDeAtendimento) =>
            new FiltroDePrePropostaDoLojistaExpressao(filtro: filtro, expression: q => q.IdUnidadeDeAtendimento != null ? idsUnidadeDeAtendimento.Contains(q.IdUnidadeDeAtendimento.Value) : idsUnidadeDeAtendimento.Contains(q.Associado.IdUnidadeAtendimento));
    }
}
