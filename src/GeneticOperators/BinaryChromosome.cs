/*
 * Decodes one gene's bit string into an integer in [Min, Max], with the bit count and range fixed
 * at construction.
 */
using System;

namespace GeneticOperators
{
    public class BinaryChromosome
    {
        private int _precision;
        private int _max;
        private int _min;

        public BinaryChromosome(int Precision, int Max, int Min)
        {
            _precision = Precision;
            _max = Max;
            _min = Min;
        }

        /// <summary>
        /// Maps the binary number in Chromosome linearly onto [Min, Max].
        /// </summary>
        public int DecodeChromosome(string Chromosome)
        {
            long number = Convert.ToInt64(Chromosome, 2);
            double largest = Math.Pow(2, _precision) - 1;
            // Example: precision 2 and range 3..9 turn "10" into 3 + round(2 * 6 / 3) = 7;
            // Math.Round rounds halves to even.
            return _min + (int)Math.Round(number * (double)(_max - _min) / largest);
        }
    }
}
