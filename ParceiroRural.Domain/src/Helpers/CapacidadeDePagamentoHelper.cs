/*
 * Extension helpers for a payment-capacity record (CapacidadeDePagamento) and its checker. They
 * decide whether the Bacen amount to be disregarded counts, copy the record into a history entry,
 * and turn the checker's results into an HTML table. A history entry is a snapshot of the record
 * at the moment GerarHistorico runs, so later edits to the record do not reach entries already
 * added.
 */
using ParceiroRural.Domain.CapacidadesDePagamento;
using ParceiroRural.Domain.CapacidadesDePagamento.Enums;
using ParceiroRural.Domain.CapacidadesDePagamento.Models;
using ParceiroRural.Domain.Historicos;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ParceiroRural.Domain.Helpers
{
    public static class CapacidadeDePagamentoHelper
    {
        /// <summary>
        /// The disregard applies when a reason is filled in (blank or whitespace counts as empty)
        /// or when the disregard was approved; either condition is enough.
        /// </summary>
        private static bool ValorDeveSerDesconsiderado(this CapacidadeDePagamento capacidadeDePagamento)
        {
            return !string.IsNullOrWhiteSpace(capacidadeDePagamento.MotivoDoValorADesconsiderarDoBacen)
                   || capacidadeDePagamento.BacenDesconsideradoFoiAprovado == BacenDesconsideradoFoiAprovado.Sim;
        }

        /// <summary>
        /// Returns the stored amount only when the disregard applies, else zero. Example: amount
        /// 5000 with no reason and approval not Sim gives 0.
        /// </summary>
        public static decimal ValorADesconsiderarDoBacen(this CapacidadeDePagamento capacidadeDePagamento)
        {
            return ValorDeveSerDesconsiderado(capacidadeDePagamento) ? capacidadeDePagamento.ValorADesconsiderarDoBacen : decimal.Zero;
        }

        /// <summary>
        /// The new entry is appended to the record's own history collection, so it is stored only
        /// if the caller persists that record afterwards.
        /// </summary>
        public static void GerarHistorico(this CapacidadeDePagamento capacidadeDePagamento)
        {
            var historico = new HistoricoDaCapacidadeDePagamento
            {
                Versao = capacidadeDePagamento.Versao,
                Arrendamento = capacidadeDePagamento.Arrendamento,
                BacenAcimaDe360Dias = capacidadeDePagamento.BacenAcimaDe360Dias,
                BacenCusteio = capacidadeDePagamento.BacenCusteio,
                BacenTotal = capacidadeDePagamento.BacenTotal,
                ConsiderarEncargos = capacidadeDePagamento.ConsiderarEncargos,
                CustoDeProducao = capacidadeDePagamento.CustoDeProducao,
                FaturamentoMedioMensal = capacidadeDePagamento.FaturamentoMedioMensal,
                Html = capacidadeDePagamento.Html,
                IdCapacidadeDePagamento = capacidadeDePagamento.IdProposta,
                ManutencaoFamiliar = capacidadeDePagamento.ManutencaoFamiliar,
                MotivoDoValorADesconsiderarDoBacen = capacidadeDePagamento.MotivoDoValorADesconsiderarDoBacen,
                PatrimonioDoAvalista = capacidadeDePagamento.Proposta?.Avalistas.Sum(q => q.Patrimonio ?? 0M) ?? 0M,
                PatrimonioDoProponente = capacidadeDePagamento.PatrimonioDoProponente,
                PorcentagemDeEncargos = capacidadeDePagamento.PorcentagemDeEncargos,
                ReceitaTotalAgropecuaria = capacidadeDePagamento.ReceitaTotalAgropecuaria,
                ValorADesconsiderarDoBacen = capacidadeDePagamento.ValorADesconsiderarDoBacen,
                VersaoDaProposta = capacidadeDePagamento.VersaoDaProposta,
                VersaoDaSureg = capacidadeDePagamento.VersaoDaSureg,
                IdProposta = capacidadeDePagamento.IdProposta,
                IdAnaliseSureg = capacidadeDePagamento.IdAnaliseSureg,
                IdHistoricoProposta = capacidadeDePagamento.IdHistoricoProposta,
                IdHistoricoAnaliseSureg = capacidadeDePagamento.IdHistoricoAnaliseSureg,
            };

            capacidadeDePagamento.HistoricosDaCapacidadeDePagamento.Add(historico);
        }

        /// <summary>
        /// Builds a single table. Each result key becomes a centred header row spanning both
        /// columns, followed by one two-column row per line.
        /// </summary>
        public static string GerarHtmlDeResultado(this IVerificadorDeCapacidadeDePagamento verificador)
        {
            Dictionary<string, Linha[]> resultado = verificador.Resultados();

            var html = new StringBuilder();

            html.Append("<table class=\"table table-condensed\">");
            html.Append("<tbody>");

            foreach (var verificado in resultado)
            {
                string titulo = verificado.Key;

                html.Append("<tr>");
                html.Append("<th colspan=\"2\" class=\"text-center\"> " + titulo + " </th>");
                html.Append("</tr>");

                foreach (var linha in verificado.Value)
                {
                    var texto = linha.Texto;
                    string valor;

                    if (linha.Inteiro)
                    {
                        // An integer line is cast, which truncates: 12.7 shows as "12".
                        valor = ((int)linha.Valor).ToString();
                    }
                    else
                    {
                        // "n2" uses the current culture, so 1234.5 shows as "1,234.50" under en-US
                        // and "1.234,50" under pt-BR.
                        valor = linha.Valor.ToString("n2");
                    }

                    // The percent sign is added after either format, so 12.7 with both flags set
                    // shows as "12%".
                    if (linha.Porcentagem)
                    {
                        valor += "%";
                    }

                    html.Append("<tr>");
                    html.Append("<td> " + texto + " </td>");
                    html.Append("<td class=\"text-right\" style=\"padding-right: 30px;\"> " + valor + " </td>");
                    html.Append("</tr>");
                }
            }

            html.Append("</tbody>");
            html.Append("</table>");

            return html.ToString();
        }
    }
}
