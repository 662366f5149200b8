/*
 * Dossier filter for finalized proposals whose history records the finalization within a
 * configured number of days; the same number appears in the label text.
 */
using LinqKit;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Dossies
{
    internal sealed class FiltroPropostasFinalizadasUltimosDias : FiltroDeDossie
    {
        private readonly int _quantidadeDias;

        public FiltroPropostasFinalizadasUltimosDias(IConfiguracoes configuracoes)
        {
            _quantidadeDias = configuracoes.QuantidadeDeDiasPropostaFinalizadas;
        }

        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostasFinalizadas;
        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // Both tests are needed: current status Finalizado, and a proposal-type history entry
            // recording Finalizado (stored as int) at most N days old. With N 7, an entry 7 days
            // old counts and one 8 days old does not.
            return p
                => p.Status == StatusDaProposta.Finalizado
                && p.Historicos.Any(q
                    => q.Tipo == TipoDeHistorico.Proposta
                    && q.Status == (int)StatusDaProposta.Finalizado
                    && DbFunctions.DiffDays(q.Data, DateTime.Today) <= _quantidadeDias);
        }

        public override string Texto()
        {
            return string.Format("Propostas finalizadas nos últimos {0} dias", _quantidadeDias);
        }
    }
}
