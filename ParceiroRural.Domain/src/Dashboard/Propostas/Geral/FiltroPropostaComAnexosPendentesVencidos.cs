/*
 * Lists proposals whose attachment pendencies have stayed unresolved for at least a configured
 * number of days. A proposal qualifies when it is outside the four closing statuses, has a kit
 * with DataKitLiberado set, and has a SemAnexo pendency marked on or after a fixed cut-off date.
 * It reports the PropostaComAnexosPendentesDeAnalise option with its own text.
 */
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.PendenciasDeAnexo.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal sealed class FiltroPropostaComAnexosPendentesVencidos : FiltroDeProposta
    {
        private readonly int _quantidadeDeDias;
        public FiltroPropostaComAnexosPendentesVencidos(IConfiguracoes configuracoes)
        {
            _quantidadeDeDias = configuracoes.QuantidadeDeDiasParaCobrarAgenciasSobrePendenciasDeAnexos;
        }

        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaComAnexosPendentesDeAnalise;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // Pendencies marked before this fixed date are ignored, however old they are.
            var dataDeCorte = new DateTime(2020, 1, 1);
            var statuses = new[]
            {
                StatusDaProposta.Cancelado,
                StatusDaProposta.KitFinalizado,
                StatusDaProposta.KitAdicionalFinalizado,
                StatusDaProposta.Finalizado
            };

            // DiffDays counts days from the marking date to today. With 10 configured days, a
            // pendency marked 12 days ago matches and one marked 5 days ago does not.
            return p => !statuses.Contains(p.Status)
                && p.Kit != null
                && p.Kit.DataKitLiberado != null
                && p.PendenciasDeAnexos.Any(q => DbFunctions.DiffDays(q.DataMarcadoComoPendencia, DateTime.Today) >= _quantidadeDeDias
                    && q.Status == StatusAnexoPendencia.SemAnexo
                    && q.DataMarcadoComoPendencia >= dataDeCorte);
        }

        public override string Texto()
        {
            return "Marcações de pendências vencidas";
        }
    }
}
