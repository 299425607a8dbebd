/*
 * Tests BinaryPopulation's search for the least punishment, its tournament selection and its
 * stopping rule on small TestPopulations whose chromosomes never change. A full random run of the
 * example equation is also tested.
 */
using System;
using Example;
using Xunit;

namespace GeneticLibrary.Tests
{
    /// <summary>
    /// One tournament a generation over individuals whose punishment is their chromosome's value;
    /// CrossOver only records its arguments.
    /// </summary>
    public class TestPopulation : BinaryPopulation
    {
        private int[] _crossOver;

        public TestPopulation(int Iterations, params string[] Chromosomes)
            : base(1, 1, 0, Iterations, 3, 7, 0, 1)
        {
            foreach (string chromosome in Chromosomes)
            {
                // One individual per argument string, each a single 3-bit gene over 0..7, so "011"
                // decodes to punishment 3.
                TestIndividual individual = new TestIndividual(3, 7, 0, 1, 1);
                individual.Chromosome = chromosome;
                _individualCollection.Add(individual);
            }
        }

        #region Properties
        public int[] LastCrossOver
        {
            get
            {
                return _crossOver;
            }
        }
        #endregion

        public override void CrossOver(int Child, int ParentA, int ParentB)
        {
            _crossOver = new int[] { Child, ParentA, ParentB };
        }
    }

    public class BinaryPopulationTests
    {
        [Fact]
        public void OptimizeSolvesTheExampleEquation()
        {
            EquationPopulation population = new EquationPopulation(100, 0.5, 100);
            int iterations = 0;
            population.CalculatePunishment();

            population.Optimize(ref iterations);

            int[] x = ((EquationIndividual)population[population.BestIndividualIndex]).Values;
            // The search is random, but with 100 individuals and an Iterations limit of 100 the
            // test expects an exact solution: punishment 0 and a sum of 40.
            Assert.Equal(0, population.BestIndividual);
            Assert.Equal(40, x[0] + 2 * x[1] + 3 * x[2] + 4 * x[3] + 5 * x[4]);
        }

        [Fact]
        public void CalculatePunishmentFindsTheLeastPunishment()
        {
            TestPopulation population = new TestPopulation(1, "011", "001", "010");

            population.CalculatePunishment();

            // Punishments are 3, 1, 2: the least is 1, held by index 1.
            Assert.Equal(1, population.BestIndividual);
            Assert.Equal(1, population.BestIndividualIndex);
        }

        [Fact]
        public void SelectionReplacesTheWorstOfItsPicksByTheOtherTwo()
        {
            // Punishments are 2, 3, 1. With only three individuals each tournament picks all of
            // them, so the worst, index 1, becomes the child of 0 and 2, and 2 stays best.
            TestPopulation population = new TestPopulation(1, "010", "011", "001");
            population.CalculatePunishment();

            // The three picks come in a random order: enough runs meet every order.
            for (int i = 0; i < 100; i++)
            {
                population.Selection();

                int[] parents = { population.LastCrossOver[1], population.LastCrossOver[2] };
                Array.Sort(parents);
                Assert.Equal(1, population.LastCrossOver[0]);
                Assert.Equal(new int[] { 0, 2 }, parents);
                Assert.Equal(2, population.BestIndividualIndex);
            }
        }

        [Fact]
        public void OptimizeStopsAtZeroOrAfterIterationsWithoutImprovement()
        {
            TestPopulation population = new TestPopulation(4, "010", "011", "001");
            TestPopulation solved = new TestPopulation(4, "010", "011", "000");
            int iterations = 0;
            population.CalculatePunishment();
            solved.CalculatePunishment();

            population.Optimize(ref iterations);
            // Punishments 2, 3, 1 never change, so no generation improves and the run ends at the
            // Iterations limit of 4 with best 1.
            Assert.Equal(4, iterations);
            Assert.Equal(1, population.BestIndividual);

            solved.Optimize(ref iterations);
            // Punishment 0 is present from the start, yet one generation still runs; the count is
            // overwritten, not added to the 4 left from before.
            Assert.Equal(1, iterations);
        }
    }
}
