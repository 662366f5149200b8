using System;
using ParceiroRural.Domain.Autenticacao.Wso2;
using ParceiroRural.Domain.Helpers;
using Xunit;

namespace Tests.Domain
{
    public sealed class CalculosEAutenticacaoTests
    {
        [Fact]
        public void ParcelaPelaTabelaPrice()
        {
            // 1.000,00 at 2% a month in 12 instalments.
            var total = CalculosHelper.CalcularJurosComposto(1000m, 12, 2m, out var parcela);

            Assert.Equal(94.56m, parcela);
            Assert.Equal(1134.72m, total);
        }

        [Fact]
        public void CodeChallengeEhS256DoVerifier()
        {
            // RFC 7636, appendix B.
            Assert.Equal("E9Melhoa2OwvFrEMTJguCHaoeK1t8URWbuGJSstw-cM",
                PkceGenerator.GenerateCodeChallenge("dBjftJeZ4CVP-mB92K27uhbUJU1p1r_wW1gFWFOEjXk"));
        }

        [Fact]
        public void ContextoDaAutorizacaoSoPodeSerFinalizadoUmaVez()
        {
            var fluxo = new GerenciadorDoFluxoDeAutenticacaoWso2(new MemoryCacheWso2AuthorizationContextStore());
            var contexto = fluxo.IniciarAutorizacao(TimeSpan.FromMinutes(5));

            Assert.Equal(PkceGenerator.GenerateCodeChallenge(contexto.CodeVerifier), contexto.CodeChallenge);
            Assert.Same(contexto, fluxo.FinalizarAutorizacao(contexto.State));
            Assert.Null(fluxo.FinalizarAutorizacao(contexto.State));
            Assert.Null(fluxo.FinalizarAutorizacao("desconhecido"));
        }
    }
}
