/*
 * Applies the genetic library to a small integer equation. EquationPopulation fills itself with
 * randomly initialized EquationIndividuals. Main computes all punishments, runs Optimize, then
 * prints the best individual's chromosome and decoded values. Children are bred through the
 * CrossOver override, which the library's Selection calls.
 */
using System;
using GeneticLibrary;

namespace Example
{
    /// <summary>
    /// Five genes of 3 bits, x1..x5 in [0, 7], punished by |x1 + 2*x2 + 3*x3 + 4*x4 + 5*x5 - 40|.
    /// </summary>
    public class EquationIndividual : BinaryIndividual
    {
        /// <summary>
        /// The base arguments are Precision, Max, Min, Genes and NumberOfMutations: five 3-bit
        /// genes over 0..7, with one bit flipped per Mutate.
        /// </summary>
        public EquationIndividual()
            : base(3, 7, 0, 5, 1)
        {
        }

        #region Properties
        public int[] Values
        {
            get
            {
                return _values;
            }
        }
        #endregion

        public override void InitializeIndividual()
        {
            _chromosome = RandomBinaryString.Generate(_precision * _genes);
        }

        public override void CalculatePunishment()
        {
            DecodeChromsome();
            // Example: values 7, 7, 2, 1, 2 give 7 + 14 + 6 + 4 + 10 = 41, so the punishment is 1;
            // only exact solutions score 0.
            _punishment = Math.Abs(_values[0] + 2 * _values[1] + 3 * _values[2] + 4 * _values[3] + 5 * _values[4] - 40);
        }
    }

    public class EquationPopulation : BinaryPopulation
    {
        public EquationPopulation(int PopulationSize, double SelectionPercent, int Iterations)
            : base(PopulationSize, SelectionPercent, 0, Iterations, 3, 7, 0, 5)
        {
            for (int i = 0; i < PopulationSize; i++)
            {
                EquationIndividual individual = new EquationIndividual();
                individual.InitializeIndividual();
                _individualCollection.Add(individual);
            }
        }

        /// <summary>
        /// One-point crossover of the parents' chromosomes into the child, which is then mutated.
        /// </summary>
        public override void CrossOver(int Child, int ParentA, int ParentB)
        {
            string chromosomeA = ((BinaryIndividual)this[ParentA]).Chromosome;
            string chromosomeB = ((BinaryIndividual)this[ParentB]).Chromosome;
            // Random.Next excludes its upper bound, so for 15 bits point runs 1..14 and each
            // parent gives at least one bit; point 6 keeps A's first 6 bits and B's last 9.
            int point = _random.Next(1, chromosomeA.Length);
            BinaryIndividual child = (BinaryIndividual)this[Child];
            child.Chromosome = chromosomeA.Substring(0, point) + chromosomeB.Substring(point);
            child.Mutate();
        }
    }

    public class Program
    {
        public static void Main()
        {
            EquationPopulation population = new EquationPopulation(100, 0.5, 100);
            int iterations = 0;
            population.CalculatePunishment();
            // Optimize writes the number of generations it ran into iterations.
            population.Optimize(ref iterations);

            EquationIndividual best = (EquationIndividual)population[population.BestIndividualIndex];
            Console.WriteLine("Generations: " + iterations);
            Console.WriteLine("BestIndividual: " + population.BestIndividual);
            Console.WriteLine("Chromosome: " + best.Chromosome);
            Console.WriteLine("Values: " + string.Join(" ", best.Values));
        }
    }
}
