using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using ParceiroRural.Domain.TiposDeEmprestimos;
using Xunit;

namespace Tests.Domain
{
    public sealed class ValidacoesDePropostaTests
    {
        private static readonly Usuario Criador = new Usuario { Id = 7 };

        private static Proposta PropostaEmEdicao() => new Proposta { Id = 1, IdColaborador = Criador.Id, Status = StatusDaProposta.Edicao };

        [Fact]
        public void CriadorPodeExcluirPropostaEmEdicaoNuncaAnalisada()
        {
            Assert.True(new PodeExcluirProposta(PropostaEmEdicao(), Criador).ValidateStopWhenError(out var mensagem));
            Assert.Null(mensagem);
        }

        [Fact]
        public void NaoExcluiPropostaQueJaPassouPorAnalise()
        {
            var proposta = PropostaEmEdicao();
            proposta.AnaliseSureg = new AnaliseSureg();

            Assert.False(new PodeExcluirProposta(proposta, Criador).ValidateStopWhenError(out var mensagem));
            Assert.Equal("Esta proposta já passou por análise", mensagem);
        }

        [Fact]
        public void SoOCriadorExcluiAProposta()
        {
            Assert.False(new PodeExcluirProposta(PropostaEmEdicao(), new Usuario { Id = 8 }).ValidateStopWhenError(out var mensagem));
            Assert.Equal("Você não é o criador dessa proposta.", mensagem);
        }

        [Fact]
        public void SoExcluiPropostaEmEdicao()
        {
            var proposta = PropostaEmEdicao();
            proposta.Status = StatusDaProposta.AnaliseSureg;

            Assert.False(new PodeExcluirProposta(proposta, Criador).ValidateStopWhenError(out var mensagem));
            Assert.Equal("A proposta 1 não está em edição", mensagem);
        }

        [Theory]
        [InlineData(true, 1.5, 1.5, true)]
        [InlineData(true, 1.4, 1.5, false)]
        [InlineData(false, 0.1, 1.5, true)]
        public void JurosMinimoSoValeParaTipoComJurosLivre(bool jurosLivre, double juros, double minimo, bool aceita)
        {
            var proposta = new Proposta
            {
                Juros = (decimal)juros,
                TipoDeEmprestimo = new TipoDeEmprestimo { JurosLivre = jurosLivre, JurosMinimo = (decimal)minimo }
            };

            Assert.Equal(aceita, new PropostaDeveTerJurosMinimo(proposta).IsSatisfiedBy());
        }

        [Theory]
        [InlineData("529.982.247-25", true)]
        [InlineData("52998224726", false)]
        [InlineData("111.111.111-11", false)]
        [InlineData("11.222.333/0001-81", true)]
        [InlineData("11.222.333/0001-80", false)]
        public void AvalistaPrecisaDeCpfOuCnpjValido(string documento, bool valido)
        {
            Assert.Equal(valido, new AvalistaDeveTerDocumentoValido(new Avalista { Documento = documento }).IsSatisfiedBy());
        }

        // The analysis text cites a registration as it is stored, dots included ("*M1.234", see GeradorDeTextoDaAnalise).
        [Fact]
        public void MatriculaCitadaComPontosNosImoveisBeneficiadosEReferenciada()
        {
            var proposta = new Proposta { AnaliseSureg = new AnaliseSureg { ImoveisBeneficiados = "*M1.234 com área total de 10 hectares" } };
            proposta.AnalisesTecnicaMatriculas.Add(new ParceiroRural.Domain.AnalisesTecnica.AnaliseTecnicaMatricula { Matricula = new ParceiroRural.Domain.AnalisesTecnica.Matricula { Numero = "1.234" } });

            Assert.True(new AnaliseSuregDeveTerMatriculasReferenciadasNoCampoImoveisBeneficiados(proposta).IsSatisfiedBy());
        }
    }
}
