/*
 * Checks the string conversions applied to posted form values. ToDecimal reads '.' as the
 * thousands separator and ',' as the decimal mark, skips a currency prefix, and returns the given
 * default for empty or unreadable text. ToBoolean handles MVC check boxes. ToDateTimeOrNull reads
 * day/month/year, and To and ToInt32 turn optional numbers into nullable or default values.
 */
using System;
using PrivatraUtil3;
using Xunit;

namespace Tests.PrivatraUtil3
{
    // Form values as the proposal and payment-capacity screens post them (Brazilian formats, MVC check boxes).
    public class ConversoesTests
    {
        [Theory]
        [InlineData("1.234,56", 1234.56)]
        [InlineData("R$ 10,5", 10.5)]
        [InlineData("", 7)]
        [InlineData("abc", 7)]
        public void ToDecimal_le_o_formato_brasileiro_e_usa_o_padrao_quando_nao_le(string texto, double esperado)
        {
            Assert.Equal((decimal)esperado, texto.ToDecimal(7m));
        }

        [Theory]
        [InlineData("true,false", false, true)]
        [InlineData("false", true, false)]
        [InlineData(null, true, true)]
        public void ToBoolean_le_a_caixa_de_marcar_do_mvc(string texto, bool padrao, bool esperado)
        {
            Assert.Equal(esperado, texto.ToBoolean(padrao));
        }

        [Fact]
        public void Datas_e_numeros_opcionais()
        {
            Assert.Equal(new DateTime(2020, 12, 31), "31/12/2020".ToDateTimeOrNull());
            Assert.Null("".ToDateTimeOrNull());
            Assert.Null(" ".To<int?>());
            Assert.Equal(3, "x".To(3));
            // Replace removes the prefix, leaving '12' for ToInt32.
            Assert.Equal(12, StringHelper.Replace("PendenciaAnexo_12", "PendenciaAnexo_").ToInt32());
        }
    }
}
