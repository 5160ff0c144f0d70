namespace Sellario
{
    public static class Numeric
    {
        /// <summary>
        /// Método para comprobar que un valor entero se encuentra dentro del rango de valores especificado.
        /// </summary>
        public static bool Between(int value, int min, int max)
        {
            // Both bounds are inclusive, e.g. Between(5, 5, 10) is true; when min exceeds max the
            // result is always false.
            return (value >= min && value <= max);
        }
        /// <summary>
        /// Método para determinar si un valor entero es par
        /// </summary>
        public static bool IsEven(int value)
        {
            // Odd negative values give a remainder of -1, so they also return false.
            return ((value % 2f) == 0f);
        }
        /// <summary>
        /// Obtiene el menor de los valores especificados.
        /// </summary>
        public static int Min(params int[] values)
        {
            // Needs at least one value; an empty array throws here.
            int min = values[0];
            for (int i = 1; i < values.Length; i++)
            {
                if (values[i] < min) { min = values[i]; }
            }
            return min;
        }
        /// <summary>
        /// Calcula el porcentaje del valor con respecto al valor 1.
        /// </summary>
        /// <param name="value1">Valor de comparación</param>
        /// <param name="value2">Valor a comparar</param>
        /// <returns>Porcentaje</returns>
        public static decimal Percent(decimal value1, decimal value2)
        {
            // A zero base returns value2 * 100 instead of dividing, e.g. Percent(0, 3) = 300;
            // otherwise Percent(200, 50) = 25.
            if (value1 == 0)
            {
                return value2 * 100;
            }
            else
            {
                return (value2 * 100) / value1;
            }
        }
        /// <summary>
        /// Calcula el porcentaje del valor con respecto al valor 1.
        /// </summary>
        /// <param name="value1">Valor de comparación</param>
        /// <param name="value2">Valor a comparar</param>
        /// <returns>Porcentaje</returns>
        public static double Percent(double value1, double value2)
        {
            // Same zero rule as the decimal overload, which avoids an infinite or NaN result.
            if (value1 == 0)
            {
                return value2 * 100;
            }
            else
            {
                return (value2 * 100) / value1;
            }
        }
    }
}
