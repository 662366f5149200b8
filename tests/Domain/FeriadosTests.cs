using System;
using ParceiroRural.Domain.Helpers;
using Xunit;

namespace Tests.Domain
{
    /// <summary>
    /// Working-day rules that api/Feriados (RetornarDiaUtil, DiaUtilAnterior) rests on.
    /// </summary>
    public sealed class FeriadosTests
    {
        private static readonly DateTime Sexta = new DateTime(2024, 3, 15);
        private static readonly DateTime Sabado = new DateTime(2024, 3, 16);
        private static readonly DateTime Domingo = new DateTime(2024, 3, 17);
        private static readonly DateTime Segunda = new DateTime(2024, 3, 18);

        [Fact]
        public void DiaDeSemanaSemFeriadoEhUtil() => Assert.True(Segunda.IsWorkingDay());

        [Fact]
        public void DomingoNuncaEhUtil() => Assert.False(Domingo.IsWorkingDay(saturdayIsWorkDay: true));

        [Fact]
        public void SabadoSoEhUtilQuandoPedido()
        {
            Assert.False(Sabado.IsWorkingDay());
            Assert.True(Sabado.IsWorkingDay(saturdayIsWorkDay: true));
        }

        [Fact]
        public void FeriadoNaoEhUtil() => Assert.False(Sexta.IsWorkingDay(false, new[] { Sexta }));

        [Fact]
        public void RetrocederDiasPulaOFimDeSemana() => Assert.Equal(Sexta, Segunda.SubtractDay(1));

        [Fact]
        public void BuscaDoDiaUtilAnteriorComoNaApiPulaFeriadoEFimDeSemana()
        {
            // As FeriadosController.RetornarDiaUtil: step back until a working day.
            var data = Domingo;
            var feriados = new[] { Sexta };
            while (!data.IsWorkingDay(false, feriados))
                data = data.AddDays(-1);

            Assert.Equal(new DateTime(2024, 3, 14), data);
        }
    }
}
