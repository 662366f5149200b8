/*
 * Shows the two ways a validator such as PodeSolicitarOfertaPronta reports. ValidateStopWhenError
 * returns at the first failing rule with a single error. Validate runs every rule and joins the
 * failing messages with newlines into Message, in rule order. When every rule passes, the result
 * is true with a null message.
 */
using System.Linq;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.OfertasProntas;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Validations;
using Xunit;

namespace Tests.Framework
{
    /// <summary>
    /// Validation results through a first-commit validator (PodeSolicitarOfertaPronta: proposal exists, ready offer
    /// available, user is a collaborator).
    /// </summary>
    public class ValidacaoTests
    {
        [Fact]
        public void ValidateStopWhenErrorParaNaPrimeiraRegraQueFalha()
        {
            // The later rules would read the missing proposal: stopping at the first failure keeps them from running.
            var resultado = new PodeSolicitarOfertaPronta(null, null).ValidateStopWhenError();

            // With a null proposal only the first rule's error is recorded.
            Assert.False(resultado.IsValid);
            Assert.Equal("A proposta deve existir", resultado.Message);
            Assert.Single(resultado.Errors);
        }

        [Fact]
        public void ValidateReuneAsMensagensDeTodasAsRegrasQueFalham()
        {
            // An empty proposal exists, so the first rule passes and the other two fail; Validate
            // keeps both errors.
            var resultado = new PodeSolicitarOfertaPronta(new Proposta(), new Usuario()).Validate();

            Assert.Equal(new[] { "Oferta pronta não está disponível", "O usuário deve ser colaborador" }, resultado.Errors.Select(e => e.Message).ToArray());
            Assert.Equal("Oferta pronta não está disponível\nO usuário deve ser colaborador", resultado.Message);
        }

        [Fact]
        public void TodasAsRegrasSatisfeitasDaoResultadoValidoSemMensagem()
        {
            var proposta = new Proposta();
            // An offer that is neither historical nor already requested counts as available.
            proposta.OfertasProntas.Add(new OfertaPronta { Historico = false, DataDaSolicitacao = null });
            // Having a Colaborador is what satisfies the last rule.
            var usuario = new Usuario { Colaborador = new Colaborador() };

            var valido = new PodeSolicitarOfertaPronta(proposta, usuario).ValidateStopWhenError(out var mensagem);

            Assert.True(valido);
            Assert.Null(mensagem);
        }
    }
}
