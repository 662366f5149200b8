/*
 * Derives quantities for a rural producer certificate. The legal-entity flag comes from the loan
 * type of its proposal and decides which calculation applies: commercialization value,
 * legal-entity production, or expected production. For expected production, two private checks on
 * the crop group pick the agricultural or the livestock formula. Every calculation returns null
 * instead of a zero, negative or missing result.
 */
using ParceiroRural.Domain.CedulasDeProdutorRural;

namespace ParceiroRural.Domain.Helpers
{
    public static class CedulaDoProdutorRuralHelper
    {

        public static bool EhJuridica(this CedulaDoProdutorRural cpr)
        {
            return cpr.Proposta.TipoDeEmprestimo.CedulaDeProdutorRuralJuridica;
        }

        public static bool EstaEmFaseDeComercializacao(this CedulaDoProdutorRural cpr)
        {
            // Commercialization applies only to non-legal-entity certificates whose crop type uses
            // production phases and whose phase is Produzido; a null TipoDeCultura makes the
            // comparison false.
            return !cpr.EhJuridica() && cpr.TipoDeCultura?.FaseDeProducao == true && cpr.FaseDeProducao == FaseDeProducaoDaCedulaDoProdutorRural.Produzido;
        }

        private static bool PossuiProducaoTotalEsperadaAgricola(this CedulaDoProdutorRural cpr)
        {
            var cultura = cpr.TipoDeCultura;
            // Area and productivity pass when either the type flag is set or the certificate value
            // is filled, while Safras must be filled only when the type's Safras flag is set; a
            // null value that passes still makes the product null.
            return
                cultura != null &&
                cultura.Grupo == TiposDeCulturaDaCedulaDeProdutorRural.GrupoDaCulturaDaCedulaDoProdutorRural.Agricola &&
                (cultura.AreaTotal || cpr.AreaTotal != null) &&
                (cultura.ProdutividadeEsperadaPorHectare || cpr.ProdutividadeEsperadaPorHectare != null) &&
                (!cultura.Safras || cpr.Safras != null);
        }

        private static bool PossuiProducaoTotalEsperadaPecuaria(this CedulaDoProdutorRural cpr)
        {
            var cultura = cpr.TipoDeCultura;
            // Same pattern for livestock: animal count and productivity per animal, and Periodos
            // only when the type flags it.
            return
                cultura != null &&
                cultura.Grupo == TiposDeCulturaDaCedulaDeProdutorRural.GrupoDaCulturaDaCedulaDoProdutorRural.Pecuaria &&
                (cultura.QuantidadeDeAnimais || cpr.QuantidadeDeAnimais != null) &&
                (cultura.ProdutividadeEsperadaPorAnimal || cpr.ProdutividadeEsperadaPorAnimal != null) &&
                (!cultura.Periodos || cpr.Periodos != null);
        }

        public static decimal? CalcularProducaoTotalEsperada(this CedulaDoProdutorRural cpr)
        {
            decimal? resultado = null;
            // Example: area 10, productivity 50 per hectare and 2 safras give 1000; a null factor
            // makes the lifted product null.
            if (PossuiProducaoTotalEsperadaAgricola(cpr))
            {
                decimal? areaTotal = cpr.AreaTotal;
                decimal? produtividadeEsperadaPorHectare = cpr.ProdutividadeEsperadaPorHectare;
                decimal? safras = cpr.Safras;
                var temp1 = areaTotal * produtividadeEsperadaPorHectare;
                var temp2 = temp1 * safras;
                resultado = temp2;
            }

            // Each check requires its own Grupo, so at most one of the two branches runs.
            if (PossuiProducaoTotalEsperadaPecuaria(cpr))
            {
                decimal? quantidadeDeAnimais = cpr.QuantidadeDeAnimais;
                int? produtividadeEsperadaPorAnimal = cpr.ProdutividadeEsperadaPorAnimal;
                int? periodos = cpr.Periodos;
                // Multiplied as decimal so large products do not overflow int.
                var temp1 = quantidadeDeAnimais * produtividadeEsperadaPorAnimal;
                var temp2 = temp1 * periodos;
                resultado = temp2;
            }

            // A null or non-positive product compares false here and becomes null.
            return resultado > 0 ? resultado : null;
        }

        public static decimal? CalcularValorTotalAComercializar(this CedulaDoProdutorRural cpr)
        {
            decimal? resultado = null;
            if (cpr.EstaEmFaseDeComercializacao())
            {
                decimal? quantidadeDoTermoDeDepositoDaComercializacao = cpr.QuantidadeDoTermoDeDepositoDaComercializacao;
                decimal? precoUnitarioDaComercializacao = cpr.PrecoUnitarioDaComercializacao;
                // Example: 100 units at 2.5 each give 250, and a missing quantity or price gives
                // null.
                var temp1 = quantidadeDoTermoDeDepositoDaComercializacao * precoUnitarioDaComercializacao;
                resultado = temp1;
            }

            return resultado > 0 ? resultado : null;
        }

        public static int? CalcularProducaoTotalParaJuridica(this CedulaDoProdutorRural cpr)
        {
            int? resultado = null;

            if (cpr.EhJuridica())
            {
                int? quantidadeParaJuridica = cpr.QuantidadeParaJuridica;
                int? anosExercicioParaJuridica = cpr.AnosExercicioParaJuridica;
                // Example: 12 per year over 3 years gives 36, and both values must be filled for a
                // non-null result.
                var temp1 = quantidadeParaJuridica * anosExercicioParaJuridica;
                resultado = temp1;
            }

            return resultado > 0 ? resultado : null;
        }
    }
}
