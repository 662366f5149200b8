/*
 * Builds the rural producer certificate view model for a proposal, either from the stored record
 * matched by proposal id or from posted form fields. Both paths set
 * AtualizarFinalidadeDoFinanciamento to false. The form path returns null when the form says the
 * proposal has no certificate.
 */
using ParceiroRural.Domain.ViewModels.Propostas;
using IronBug.Helpers;
using System.Linq;
using System.Web;
using ParceiroRural.Domain.CedulasDeProdutorRural;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels.Propostas;

namespace DraleVel.Componentes
{
    public static class CedulaDoProdutorRuralRequestHelper
    {
        public static CedulaDoProdutorRuralDaPropostaEditadaViewModel Carregar(int idProposta, IParceiroRuralContext context)
        {
            // Takes the first certificate whose IdProposta matches. The null check below runs
            // before the flag is set.
            var viewModel = CedulaDoProdutorRuralDaPropostaEditadaViewModel.Converter(context.CedulasDeProdutorRural.FirstOrDefault(q => q.IdProposta == idProposta));

            if (viewModel != null)
            {
                viewModel.AtualizarFinalidadeDoFinanciamento = false;
            }

            return viewModel;
        }

        public static CedulaDoProdutorRuralDaPropostaEditadaViewModel Carregar(HttpRequestBase request)
        {
            // Only the exact string True enables the form path. A missing field, False or any
            // other casing yields null.
            if (request["PossuiCedulaDoProdutorRural"] != "True")
            {
                return null;
            }

            // Each field is read under the CedulaDoProdutorRural. prefix. Enum fields are cast
            // from the integer that was read, so null stays null and any number is accepted
            // without checking that it is a defined member.
            var viewModel = new CedulaDoProdutorRuralDaPropostaEditadaViewModel
            {
                IdTipoDeCultura = LerInteiro("IdTipoDeCultura"),
                AnosExercicioParaJuridica = LerInteiro("AnosExercicioParaJuridica"),
                AreaTotal = LerDecimal("AreaTotal"),
                FaseDeProducao = (FaseDeProducaoDaCedulaDoProdutorRural?)LerInteiro("FaseDeProducao"),
                Periodos = LerInteiro("Periodos"),
                PrecoUnitarioDaComercializacao = LerDecimal("PrecoUnitarioDaComercializacao"),
                PrecoUnitarioEsperado = LerDecimal("PrecoUnitarioEsperado"),
                PrecoUnitarioParaJuridica = LerDecimal("PrecoUnitarioParaJuridica"),
                ProducaoTotal = LerInteiro("ProducaoTotal"),
                ProdutividadeEsperadaPorAnimal = LerInteiro("ProdutividadeEsperadaPorAnimal"),
                ProdutividadeEsperadaPorHectare = LerInteiro("ProdutividadeEsperadaPorHectare"),
                QuantidadeDeAnimais = LerInteiro("QuantidadeDeAnimais"),
                QuantidadeDeProdutoDaCpr = LerInteiro("QuantidadeDeProdutoDaCpr"),
                QuantidadeDoTermoDeDepositoDaComercializacao = LerInteiro("QuantidadeDoTermoDeDepositoDaComercializacao"),
                QuantidadeParaJuridica = LerInteiro("QuantidadeParaJuridica"),
                QuantidadeTotalDeAnimais = LerInteiro("QuantidadeTotalDeAnimais"),
                RegimeDeCriacao = (RegimeDeCriacaoDaCedulaDoProdutorRural?)LerInteiro("RegimeDeCriacao"),
                IdTipoDeAnimal = LerInteiro("IdTipoDeAnimal"),
                TipoDeOvo = (TipoDeOvoDaCedulaDoProdutorRural?)LerInteiro("TipoDeOvo"),
                Safras = LerInteiro("Safras"),
                AtualizarFinalidadeDoFinanciamento = false,
            };

            return viewModel;

            // These local functions are declared after the return but are still callable from the
            // initializer above, and they use the captured request. An empty string becomes null,
            // so a blank input counts as no value.
            string LerTexto(string nome)
            {
                var value = request["CedulaDoProdutorRural." + nome];

                if (value == "")
                {
                    value = null;
                }

                return value;
            }

            int? LerInteiro(string campo)
            {
                var value = LerTexto(campo);

                if (value == null)
                {
                    return null;
                }

                return value.ToInt(0);
            }

            decimal? LerDecimal(string campo)
            {
                var value = LerTexto(campo);

                if (value == null)
                {
                    return null;
                }

                // Dots are dropped and the comma becomes the decimal point, so 1.234,56 becomes
                // 1234,56 and then 1234.56 before it is parsed.
                return value.Replace(".", "").Replace(",", ".").ToDecimal(0m);
            }
        }
    }
}
