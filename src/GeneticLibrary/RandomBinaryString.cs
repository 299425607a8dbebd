/*
 * Builds a string of CharCount random '0' and '1' characters from one shared, time-seeded Random;
 * zero or a negative count gives an empty string.
 */
using System;

namespace GeneticLibrary
{
    public class RandomBinaryString
    {
        private static Random _random = new Random((int)DateTime.Now.Ticks % int.MaxValue);        

        public static string Generate(int CharCount)
        {
            string str = "";
            for (int i = 0; i < CharCount; i++)
                str += _random.Next(2).ToString();
            return str;
        }
    }
}
