/*
 * Flips a bit character: '0' becomes '1' and any other character becomes '0'.
 */
namespace GeneticOperators
{
    public class Mutation
    {
        public static char MutateBit(char Bit)
        {
            return Bit == '0' ? '1' : '0';
        }
    }
}
