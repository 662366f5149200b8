/*
 * Abstract base for per-role filter sets. It stores the configuration, the user and the
 * search-screen flag as read-only properties for subclasses, which build their lists in Filtros,
 * as FiltrosEstagiario does.
 */
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Dashboard.Propostas
{
    public abstract class FiltrosBase
    {
        protected FiltrosBase(IConfiguracoes configuracoes, Usuario usuario, bool telaDePesquisa)
        {
            Configuracoes = configuracoes;
            Usuario = usuario;
            TelaDePesquisa = telaDePesquisa;
        }

        public IConfiguracoes Configuracoes { get; }
        public Usuario Usuario { get; }
        public bool TelaDePesquisa { get; }

        /// <summary>
        /// Each subclass decides which filters the user receives and how they are narrowed and
        /// grouped.
        /// </summary>
        public abstract IEnumerable<FiltroDeProposta> Filtros();
    }
}
