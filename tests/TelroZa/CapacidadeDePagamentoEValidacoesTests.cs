using System;
using System.Threading.Tasks;
using DraleVel.Domain.Digitacao;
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
        public CapacidadeDePagamentoEValidacoesTests()
        {
            // The verifier opens its LINQ to SQL context in the constructor; no query runs here.
            ParceiroRuralDataContext.FabricaDeConexao = cs => new global::SqlServerStandIn.StandInConnection(cs);
        }

        private static VerificadorDeCapacidadeDePagamentoBase Verificador(int periodo, decimal juros)
        {
            var capacidade = new CapacidadeDePagamento { Proposta = new Proposta { Periodo = periodo, Juros = juros } };
            var verificador = new VerificadorDeCapacidadeDePagamentoParaRecursoDeCusteioOuInvestimento();
            verificador.Inicializar(capacidade);
            return verificador;
        }

        [Fact]
        public void VerificadorRecusaPropostaSemPeriodoNemJurosENaoPreencheResultados()
        {
            var verificador = Verificador(0, 0);

            Assert.False(verificador.Verificar());
            Assert.Equal(new[] { "<i class=\"fa fa-ban\"></i> Período não definido<br/>", "<i class=\"fa fa-ban\"></i> Juros não definido<br/>" }, verificador.Mensagens());
            Assert.False(verificador.FoiPreenchido);
            Assert.Empty(verificador.Resultados());
        }

        [Fact]
        public void VerificadorApontaSoOsJurosQuandoOPeriodoEstaDefinido()
        {
            var verificador = Verificador(12, 0);

            Assert.False(verificador.Verificar());
            Assert.Equal(new[] { "<i class=\"fa fa-ban\"></i> Juros não definido<br/>" }, verificador.Mensagens());
        }

        [Fact]
        public async Task AnexoPendenteSemMotivoImpedeOEncaminhamento()
        {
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
            await new ValidacaoAcaoSomenteParaColaborador(new Usuario { Colaborador = new Colaborador() }).ExecutarAsync();

            var erro = await Assert.ThrowsAsync<ExpectedException>(() => new ValidacaoAcaoSomenteParaColaborador(new Usuario()).ExecutarAsync());
            Assert.Equal("Você deve ser um colaborador para efetuar essa ação.", erro.Message);
        }

        // 20/37: releasing the checkout of a proposal whose holder was already read clears the holder with its id.
        [Fact]
        public void OperacaoCadastradaLiberaOCheckoutComOColaboradorJaLido()
        {
            var colaborador = new Colaborador { IdUsuario = 4 };
            colaborador.ColaboradorPerfils.Add(new ColaboradorPerfil { TipoUsuario = 5 });
            var proposta = new Proposta { Status = 11, DataCheckout = DateTime.Now, ColaboradorCheckout = colaborador,
                AnaliseCelulaDigitacao = new AnaliseCelulaDigitacao { NumeroCedulaSiac = "S1", VencimentoCedulaSiac = DateTime.Today } };

            proposta.MarcarOperacaoComoCadastrada(new Usuario { Id = 4, Colaborador = colaborador });

            Assert.Null(proposta.IdColaboradorCheckout);
            Assert.Null(proposta.ColaboradorCheckout);
        }
    }
}
