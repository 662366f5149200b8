/*
 * Decimal division that returns 0 when the divisor is zero instead of throwing
 * DivideByZeroException.
 */
using System;

namespace ParceiroRural.Domain.Helpers
{
    public static class NumericHelper
    {
        public static decimal SafeDivision(decimal dividend, decimal divisor)
        {
            if (divisor == 0)
            {
                return 0;
            }

            return dividend / divisor;
        }

        public static decimal SafeDivision(decimal dividend, int divisor)
        {
            // Integer operands are converted to decimal first, so 7 divided by 2 gives 3.5, not 3.
            return SafeDivision(dividend, Convert.ToDecimal(divisor));
        }

        public static decimal SafeDivision(int dividend, int divisor)
        {
            return SafeDivision(Convert.ToDecimal(dividend), Convert.ToDecimal(divisor));
        }
    }
}
