using PrivatraUtil3;
using Xunit;

namespace Tests.PrivatraUtil3
{
    // The proposal report and the Proagro declarations call the member's document "CPF" or "CNPJ" by IsCPF.
    public class DocumentosTests
    {
        [Theory]
        [InlineData("529.982.247-25", true)]
        [InlineData("52998224725", true)]
        [InlineData("529.982.247-24", false)]
        [InlineData("111.111.111-11", false)]
        [InlineData("11.222.333/0001-81", false)]
        [InlineData(null, false)]
        public void IsCPF_confere_os_digitos_verificadores(string documento, bool esperado)
        {
            Assert.Equal(esperado, documento.IsCPF());
        }
    }
}
