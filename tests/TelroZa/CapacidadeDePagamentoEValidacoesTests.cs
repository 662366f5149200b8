/*
 * Checks, on in-memory objects, the payment-capacity verifier for resources of custeio or
 * investimento, plus two validations that fail by throwing ExpectedException. Verificador wraps a
 * Proposta with the given period and interest in a CapacidadeDePagamento and calls Inicializar,
 * which has to happen before Verificar. The validation tests first run a passing case, then change
 * one input and check the exception's exact message.
 */
using System.Threading.Tasks;
using DraleVel.Domain.Excecoes;
using TelroZa.BLL.Validacoes.ValidacoesDeAnalises;
using TelroZa.BLL.Validacoes.ValidacoesDePermissao;
using TelroZa.Context;
using TelroZa.Domain.CapacidadesDePagameto;
using Xunit;

namespace Tests.TelroZa
{
    public sealed class CapacidadeDePagamentoEValidacoesTests
    {
        /// <summary>
        /// FabricaDeConexao is static, so this assignment also holds for every context created
        /// later in the process.
        /// </summary>
        public CapacidadeDePagamentoEValidacoesTests()
        {
            // The verifier opens its LINQ to SQL context in the constructor; no query runs here.
            ParceiroRuralDataContext.FabricaDeConexao = cs => new global::SqlServerStandIn.StandInConnection(cs);
        }

        private static VerificadorDeCapacidadeDePagamentoBase Verificador(int periodo, decimal juros)
        {
            // Only Periodo and Juros are set; every other proposal field keeps its default value.
            var capacidade = new CapacidadeDePagamento { Proposta = new Proposta { Periodo = periodo, Juros = juros } };
            var verificador = new VerificadorDeCapacidadeDePagamentoParaRecursoDeCusteioOuInvestimento();
            verificador.Inicializar(capacidade);
            return verificador;
        }

        [Fact]
        public void VerificadorRecusaPropostaSemPeriodoNemJurosENaoPreencheResultados()
        {
            // Zero counts as undefined for both values. Verificar returns false with one message
            // each, period first and then interest, FoiPreenchido stays false and no results are
            // produced.
            var verificador = Verificador(0, 0);

            Assert.False(verificador.Verificar());
            Assert.Equal(new[] { "<i class=\"fa fa-ban\"></i> Período não definido<br/>", "<i class=\"fa fa-ban\"></i> Juros não definido<br/>" }, verificador.Mensagens());
            Assert.False(verificador.FoiPreenchido);
            Assert.Empty(verificador.Resultados());
        }

        [Fact]
        public void VerificadorApontaSoOsJurosQuandoOPeriodoEstaDefinido()
        {
            // A period of 12 removes only the period message, so the two checks are independent.
            var verificador = Verificador(12, 0);

            Assert.False(verificador.Verificar());
            Assert.Equal(new[] { "<i class=\"fa fa-ban\"></i> Juros não definido<br/>" }, verificador.Mensagens());
        }

        [Fact]
        public async Task AnexoPendenteSemMotivoImpedeOEncaminhamento()
        {
            // One pending attachment with a reason passes. Adding a second one with an empty
            // reason makes the whole validation throw, so a single blank reason is enough to
            // block.
            var proposta = new Proposta();
            proposta.PendenciaAnexos.Add(new PendenciaAnexo { Motivo = "Ilegível" });
            await new ValidacaoDeMotivosParaAnexosPendentes(proposta).ExecutarAsync();

            proposta.PendenciaAnexos.Add(new PendenciaAnexo { Motivo = "" });
            var erro = await Assert.ThrowsAsync<ExpectedException>(() => new ValidacaoDeMotivosParaAnexosPendentes(proposta).ExecutarAsync());
            Assert.Equal("Preencha o motivo dos anexos pendentes!", erro.Message);
        }

        [Fact]
        public async Task AcaoSoParaColaborador()
        {
            // Any Colaborador object on the user passes the check; a user without one makes the
            // validation throw.
            await new ValidacaoAcaoSomenteParaColaborador(new Usuario { Colaborador = new Colaborador() }).ExecutarAsync();

            var erro = await Assert.ThrowsAsync<ExpectedException>(() => new ValidacaoAcaoSomenteParaColaborador(new Usuario()).ExecutarAsync());
            Assert.Equal("Você deve ser um colaborador para efetuar essa ação.", erro.Message);
        }
    }
}
