/*
 * Builds the dashboard filters for SUREG analysts and formalization officers in four groups:
 * request analysis, report sending, summary and judgment, and cancellation. The constructor stores
 * the user and fills the list right away. A user with neither role gets an empty list. Unlike the
 * agency and technician lists, these filters get only a group name, with no unit ids and no
 * technician.
 */
using System.Collections.Generic;
using System.Linq;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Proagros.Geral;
using ParceiroRural.Domain.Dashboard.Proagros.Tecnico;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Dashboard.Proagros.Sureg
{
    public sealed class FiltrosSureg : List<FiltroDeSeguroProagro>
    {
        private readonly Usuario _usuario;

        public FiltrosSureg(Usuario usuario)
        {
            _usuario = usuario;
            // Runs after _usuario is set, because the role check reads it.
            Gerar();
        }

        private void Gerar()
        {
            if (!_usuario.EhAnalistaSureg() && !_usuario.EhResponsavelPelaFormalizacao()) return;

            // Union keeps the groups in this order and drops any filter that equals one already
            // added.
            AddRange(AnaliseDeSolicitacoes()
                .Union(EnvioDeLaudos())
                .Union(SumulaEJulgamento())
                .Union(Cancelamento())
            );
        }

        private IEnumerable<FiltroDeSeguroProagro> AnaliseDeSolicitacoes()
        {
            var filtros = new List<FiltroDeSeguroProagro>(2)
            {
                new Geral.FiltroSeguroProagroAtivos(),
                new Geral.FiltroSeguroProagroDevolvidoParaEdicao()
            };

            for (var i = 0; i < filtros.Count; i++)
            {
                filtros[i] = filtros[i].Grupo("Análise de solicitações");
            }

            return filtros;
        }

        private IEnumerable<FiltroDeSeguroProagro> EnvioDeLaudos()
        {
            var filtros = new List<FiltroDeSeguroProagro>(4)
            {
                new Geral.FiltroSeguroProagroSolicitado(),
                new FiltroAguardandoLaudoFinal(),
                new FiltroAguardandoLaudoFinal().ComColheitaVencida().ComPrioridade().ComTexto("Aguardando laudo final (colheita vencida)"),
                new FiltroConferenciaDoLaudo()
            };

            for (var i = 0; i < filtros.Count; i++)
            {
                // Each chained call returns a filter that is stored back in its slot; no unit
                // restriction is applied here.
                filtros[i] = filtros[i].Grupo("Envio de laudos");
            }

            return filtros;
        }

        private IEnumerable<FiltroDeSeguroProagro> SumulaEJulgamento()
        {
            var filtros = new List<FiltroDeSeguroProagro>(4)
            {
                new FiltroEmAnaliseNaGop(),
                new FiltroConferenciaDaSumulaAssinada(),
                new FiltroReanalise(),
                new FiltroJulgamentoDaCer()
            };

            for (var i = 0; i < filtros.Count; i++)
            {
                filtros[i] = filtros[i].Grupo("Súmula e julgamento");
            }

            return filtros;
        }

        private IEnumerable<FiltroDeSeguroProagro> Cancelamento()
        {
            var filtros = new List<FiltroDeSeguroProagro>(2)
            {
                new Agencia.FiltroSeguroProagroProcessoDeDesistencia(),
                new FiltroSeguroProagroCancelamentoNoSicor()
            };

            for (var i = 0; i < filtros.Count; i++)
            {
                filtros[i] = filtros[i].Grupo("Cancelamento");
            }

            return filtros;
        }
    }
}
