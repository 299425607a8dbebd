/*
 * Tests the bit-level parts of BinaryIndividual through TestIndividual, a subclass whose
 * punishment is its first decoded gene. The tests cover random string generation, per-gene
 * decoding and mutation.
 */
using Xunit;

namespace GeneticLibrary.Tests
{
    public class TestIndividual : BinaryIndividual
    {
        public TestIndividual(int Precision, int Max, int Min, int Genes, int NumberOfMutations)
            : base(Precision, Max, Min, Genes, NumberOfMutations)
        {
        }

        public int[] Values
        {
            get
            {
                return _values;
            }
        }

        public override void CalculatePunishment()
        {
            DecodeChromsome();
            _punishment = _values[0];
        }
    }

    public class BinaryIndividualTests
    {
        [Fact]
        public void GenerateGivesBitsOfTheLengthAsked()
        {
            string bits = RandomBinaryString.Generate(50);

            Assert.Equal(50, bits.Length);
            Assert.Matches("^[01]*$", bits);
        }

        [Fact]
        public void DecodeChromsomeScalesEachGeneOntoItsRange()
        {
            TestIndividual individual = new TestIndividual(2, 9, 3, 7, 1);
            // Seven 2-bit genes 00 01 10 11 11 10 00 over range 3..9 step by (9 - 3) / 3 = 2,
            // which gives 3, 5, 7, 9, 9, 7, 3.
            individual.Chromosome = "00011011111000";

            individual.DecodeChromsome();

            Assert.Equal(new int[] { 3, 5, 7, 9, 9, 7, 3 }, individual.Values);
        }

        [Fact]
        public void MutateFlipsNumberOfMutationsDistinctBits()
        {
            TestIndividual individual = new TestIndividual(2, 3, 0, 4, 8);
            individual.Chromosome = "00000000";

            individual.Mutate();

            // Eight flips on eight bits reach all ones only if no position is picked twice, since
            // a repeat would flip a bit back.
            Assert.Equal("11111111", individual.Chromosome);

            TestIndividual first = new TestIndividual(8, 255, 0, 8, 4);
            TestIndividual second = new TestIndividual(8, 255, 0, 8, 4);
            first.Chromosome = second.Chromosome = new string('0', 64);
            for (int i = 0; i < 5; i++)
            {
                first.Mutate();
                second.Mutate();
            }
            // Two individuals built together must not draw the same positions for their mutations.
            Assert.NotEqual(first.Chromosome, second.Chromosome);
        }
    }
}
