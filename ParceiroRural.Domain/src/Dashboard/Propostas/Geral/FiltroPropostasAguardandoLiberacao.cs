/*
 * Dossier-based filter, shown as "Aguardando liberação", that reports the
 * PropostasComDossieAguardandoFinalizacaoNaAgencia option. It selects proposals created on or
 * after a configured cut-off date. Such a proposal must either have a released-kit or
 * pre-formalization status with a printed kit, or have been returned for dossier corrections.
 */
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Dashboard.Dossies;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal sealed class FiltroPropostasAguardandoLiberacao : FiltroDeDossie
    {
        private readonly DateTime _configuracoesDataDeCorteParaRecursosAguardandoLiberacao;
        public override string Texto()
        {
            return "Aguardando liberação";
        }

        public FiltroPropostasAguardandoLiberacao(IConfiguracoes configuracoes)
        {
            _configuracoesDataDeCorteParaRecursosAguardandoLiberacao = configuracoes.DataDeCorteParaRecursosAguardandoLiberacao;
        }

        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostasComDossieAguardandoFinalizacaoNaAgencia;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            StatusDaProposta[] statuses =
            {
                StatusDaProposta.KitAdicionalLiberado,
                StatusDaProposta.KitLiberado,
                StatusDaProposta.PreFormalisticaFinalizada
            };
            
            // && binds tighter than ||, so the DataImpresso check applies only to the three listed
            // statuses. A DossieFisicoDevolvidoParaCorrecoes proposal matches without a print
            // date, but both branches still need DataCriacao on or after the cut-off.
            return p => (statuses.Contains(p.Status) && p.Kit.DataImpresso != null || p.Status == StatusDaProposta.DossieFisicoDevolvidoParaCorrecoes) && p.DataCriacao >= _configuracoesDataDeCorteParaRecursosAguardandoLiberacao;
        }
    }
}
