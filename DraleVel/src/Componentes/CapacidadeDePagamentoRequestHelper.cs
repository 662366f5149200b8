/*
 * Turns the posted proposal form into a CapacidadeDePagamento entity, as an extension on the MVC
 * request. The public method first decides whether a record applies at all: an approved
 * PreAprovado or a Comercializacao resource type yields null. Otherwise it reads the scalar fields
 * by name, then calls RecuperarMovimentacoes twice, once for "receitas" rows flagged as income and
 * once for "despesas", and joins them into one set. Indexed rows are found by scanning form keys,
 * so their order within each group follows Form.AllKeys.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using DraleVel.Enumeradores;
using TelroZa.Context;
using PrivatraUtil3;

namespace DraleVel.Componentes
{
    public static class CapacidadeDePagamentoRequestHelper
    {
        public static CapacidadeDePagamento CapacidadeDePagamento(this HttpRequestBase request, TipoEmprestimo tipoEmprestimo = null, PreAprovado preAprovado = null)
        {
            // An approved PreAprovado short-circuits to null; a null or non-approved one falls
            // through to the full read.
            if (preAprovado != null && preAprovado.Aprovado)
            {
                return null;
            }

            // The chosen loan type's own resource type: the form's field holds the one the proposal
            // had when the page was drawn (0 for a new proposal).
            var tipoDeRecurso = (TipoDeRecurso)(tipoEmprestimo?.TipoDeRecurso ?? request.Form["TipoEmprestimo.TipoDeRecurso"].ToInt32());

            // Comercializacao proposals get no record, whether the resource type came from
            // tipoEmprestimo or from the form.
            if (tipoDeRecurso == TipoDeRecurso.Comercializacao)
            {
                return null;
            }

            // Each numeric field is read with 0 passed as the fallback argument to the converter.
            var idProposta = request.Form["Id"].ToInt32(0);
            var valorAFinanciar = request.Form["ValorAFinanciar"].ToDecimal(0m);
            var propostasIncluidasNoCalculo = request.Form["PropostasIncluidasNoCalculo"];
            var bacenCusteio = request.Form["BacenCusteio"].ToDecimal(0m);
            var bacenTotal = request.Form["BacenTotal"].ToDecimal(0m);
            var bacenAcimaDe360Dias = request.Form["BacenAcimaDe360Dias"].ToDecimal(0m);
            var cprExternaAte360Dias = request.Form["ValorDaCprExternaAte360Dias"].ToDecimal(0m);
            var cprExternaAcimaDe360Dias = request.Form["ValorDaCprExternaAcimaDe360Dias"].ToDecimal(0m);
            var valorADesconsiderarDoBacen = request.Form["ValorADesconsiderarDoBacen"].ToDecimal(0m);
            var valorADesconsiderarDoLimiteDeCusteio = request.Form["ValorADesconsiderarDoLimiteDeCusteio"].ToDecimal(0m);
            var faturamentoMedioMensal = request.Form["FaturamentoMedioMensal"].ToDecimal(0m);
            var receitaTotalAgropecuaria = request.Form["ReceitaTotalAgropecuaria"].ToDecimal(0m);
            var patrimonioDoProponente = request.Form["PatrimonioDoProponente"].ToDecimal(0m);
            var custoDeProducao = request.Form["CustoDeProducao"].ToDecimal(0m);
            var manutencaoFamiliar = request.Form["ManutencaoFamiliar"].ToDecimal(0m);
            var arrendamento = request.Form["Arrendamento"].ToDecimal(0m);
            // The fallback passed for ConsiderarEncargos depends on the resource type: true for
            // Custeio, false for any other type.
            var considerarEncargos = request.Form["ConsiderarEncargos"].ToBoolean(tipoDeRecurso == TipoDeRecurso.Custeio);
            var motivoDoValorADesconsiderarDoBacen = request.Form["MotivoDoValorADesconsiderarDoBacen"];
            // The fallback here is 1, not 0, and the value stays an int.
            var bacenDesconsideradoFoiAprovado = request.Form["BacenDesconsideradoFoiAprovado"].ToInt32(1);

            // Default charge percentage: 0 with no loan type, 30 when the loan type is a
            // CedulaDeProdutorRural, otherwise 15.
            var porcentagemDeEncargosPadrao = tipoEmprestimo == null ? 0m : tipoEmprestimo.CedulaDeProdutorRural ? 30m : 15m;
            // A posted PorcentagemDeEncargos wins whenever the conversion to decimal? gives a
            // value; e.g. a CedulaDeProdutorRural loan whose field converts to null ends at 30.
            var porcentagemDeEncargos = request.Form["PorcentagemDeEncargos"].To<decimal?>() ?? porcentagemDeEncargosPadrao;

            var justificativaAvalistaSemPortePatrimonial = request.Form["JustificativaAvalistaSemPortePatrimonial"];

            var movimentacoes = new List<Movimentacao>();

            // Income rows are added first, so in the combined set receitas precede despesas.
            movimentacoes.AddRange(RecuperarMovimentacoes(request, tipo: "receitas", receita: true));
            movimentacoes.AddRange(RecuperarMovimentacoes(request, tipo: "despesas"));

            return new CapacidadeDePagamento
            {
                IdProposta = idProposta,
                ValorAFinanciar = valorAFinanciar,
                PropostasIncluidasNoCalculo = propostasIncluidasNoCalculo,
                BacenCusteio = bacenCusteio,
                BacenTotal = bacenTotal,
                BacenAcimaDe360Dias = bacenAcimaDe360Dias,
                ValorADesconsiderarDoBacen = valorADesconsiderarDoBacen,
                ValorDaCprExternaAte360Dias = cprExternaAte360Dias,
                ValorDaCprExternaAcimaDe360Dias = cprExternaAcimaDe360Dias,
                ValorADesconsiderarDoLimiteDeCusteio = valorADesconsiderarDoLimiteDeCusteio,
                MotivoDoValorADesconsiderarDoBacen = motivoDoValorADesconsiderarDoBacen,
                BacenDesconsideradoFoiAprovado = bacenDesconsideradoFoiAprovado,
                FaturamentoMedioMensal = faturamentoMedioMensal,
                ReceitaTotalAgropecuaria = receitaTotalAgropecuaria,
                PatrimonioDoProponente = patrimonioDoProponente,
                CustoDeProducao = custoDeProducao,
                ManutencaoFamiliar = manutencaoFamiliar,
                Arrendamento = arrendamento,
                ConsiderarEncargos = considerarEncargos,
                PorcentagemDeEncargos = porcentagemDeEncargos,
                JustificativaAvalistaSemPortePatrimonial = justificativaAvalistaSemPortePatrimonial,
                Movimentacaos = movimentacoes.ToEntitySet()
            };
        }

        /// <summary>
        /// Yields one Movimentacao per indexed row whose keys start with tipo, e.g.
        /// "despesas[2].Id"; it runs lazily, so the form is read only when the caller enumerates
        /// it, here inside AddRange.
        /// </summary>
        private static IEnumerable<Movimentacao> RecuperarMovimentacoes(
            HttpRequestBase request,
            string tipo,
            bool receita = false)
        {
            // A row counts only if its ".Id" key was posted; Descricao or Valor fields without a
            // matching Id key are ignored.
            var campos = request.Form.AllKeys.Where(q => q.StartsWith(tipo) && q.EndsWith("Id"));

            foreach (var campo in campos)
            {
                // The row index is what remains after stripping everything but digits and minus
                // signs, e.g. "receitas[12].Id" gives 12.
                var numero = Regex.Replace(campo, @"[^0-9-]", "").ToInt32();
                // The index rebuilds the sibling keys of the same row.
                var id = request.Form[$"{tipo}[{numero}].Id"].ToInt32(0);
                var descricao = request.Form[$"{tipo}[{numero}].Descricao"];
                var valor = request.Form[$"{tipo}[{numero}].Valor"].ToDecimal(0m);

                yield return new Movimentacao
                {
                    Id = id,
                    Descricao = descricao,
                    Valor = valor,
                    Receita = receita
                };
            }
        }
    }
}
