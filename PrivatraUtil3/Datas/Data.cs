using System;
using System.Globalization;

namespace PrivatraUtil3.Datas
{
    public static class Data
    {
        private static readonly CultureInfo Cultura = new CultureInfo("pt-BR");

        /// <summary>
        /// Reads a date written the Brazilian way ("31/12/2020", "31/12/2020 14:30"), or in ISO form ("2020-12-31").
        /// </summary>
        public static bool TentarLer(string texto, out DateTime data)
        {
            return DateTime.TryParse(texto, Cultura, DateTimeStyles.None, out data)
                || DateTime.TryParse(texto, CultureInfo.InvariantCulture, DateTimeStyles.None, out data);
        }
    }
}
