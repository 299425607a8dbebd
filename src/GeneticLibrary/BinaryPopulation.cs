/*
 * Keeps a collection of BinaryIndividual members and the index of the one with the lowest
 * punishment. It runs rounds that pick three distinct random members and pass the worst of them to
 * CrossOver along with the other two. Selection repeats this and then calls CalculatePunishment,
 * which rescores every member and refreshes the best index. Optimize repeats Selection until the
 * best punishment goes _iterations rounds without improving or reaches zero. The collection starts
 * empty and CrossOver does nothing here, so a derived class must fill _individualCollection and
 * produce offspring.
 */
using System;
using GeneticOperators;

namespace GeneticLibrary
{
    public class BinaryPopulation : IPopulation
	{
        /// <summary>
        /// This constant, not the Precision argument, sizes _binaryChromosome.
        /// </summary>
        private const int _precision = 3;
        protected IndividualCollection _individualCollection=new IndividualCollection();             
        private int _populationSize;
        private double _selectionPercent;
        /// <summary>
        /// With _precision 3 this gives a 42-bit width, a maximum of 2^3 - 1 = 7 and a minimum of
        /// 0.
        /// </summary>
        protected BinaryChromosome _binaryChromosome=new BinaryChromosome(_precision * 14, Convert.ToInt32(Math.Pow(2, _precision) - 1), 0);
        private int _min;
        private int _iterations;
        private double _mutationPercent;
        protected Random _random;
                
        public BinaryPopulation(int PopulationSize, double SelectionPercent, double MutationPercent, int Iterations, int Precision, int Max, int Min, int Genes)
		{                           
			_populationSize = PopulationSize;
            _selectionPercent = SelectionPercent;
            // Turns a per-bit rate into the chance that at least one of 84 bits flips, 1 - (1 -
            // p)^84; p = 0.01 gives about 0.57.
            _mutationPercent = 1 - Math.Pow(1 - MutationPercent, 84);
            _random = new Random((int)(DateTime.Now.Ticks % int.MaxValue + DateTime.Now.Millisecond));                      
            _iterations = Iterations;
        }        
        
        #region Properties
        public int Count
        {
            get
            {
                return _individualCollection.Count;
            }
        }                
        /// <summary>
        /// Holds an index into the collection, not a punishment value.
        /// </summary>
        private int Min
        {
            get
            {
                return _min;
            }
            set
            {
                _min = value;
            }
        }
        public IIndividual this[int key]
        {
            get
            {
                return _individualCollection[key];
            }
            set
            {
                _individualCollection[key] = value;
            }
        }        
       
        public float BestIndividual
        {
            get
            {
                // Reports the value from the last CalculatePunishment; the cast requires every
                // member to be a BinaryIndividual.
                return ((BinaryIndividual)this[Min]).Punishment;
            }
        }
        public int BestIndividualIndex
        {
            get
            {
                return Min;
            }
        }
        #endregion

        private void RemoveAt(int index)
		{
            _individualCollection.RemoveAt(index);
		}
        
        public void CalculatePunishment()
		{
            // Comparison starts from member 0; on an empty collection the loop is skipped and the
            // index stays 0.
            _min = 0;
			for (int i = 0; i < Count; i++)
			{
				this[i].CalculatePunishment();
                // The strict less-than keeps the earliest index when punishments tie.
                if (((BinaryIndividual)this[i]).Punishment < ((BinaryIndividual)this[_min]).Punishment)
                    _min = i;
			}
		}       
        
        /// <summary>
        /// Implements the selection operator.
        /// </summary>
        public void Selection()
		{
            int parentA, parentB, parentC, child, tmp_parentA, tmp_parentB;            
            
            // The round count comes from _populationSize, not Count; 0.25 * 10 = 2.5 lets i run 0,
            // 1, 2, giving three rounds.
            for (int i = 0; i < _selectionPercent * _populationSize; i++)
			{
                // Needs at least three members, or the loops below cannot find three distinct
                // indices.
                parentA = _random.Next(Count);
                do
                {
                    parentB = _random.Next(Count);
                }
                while (parentB == parentA);
                do
                {
                    parentC = _random.Next(Count);
                }
                while (parentC == parentB || parentC == parentA);
                               
                // The member with the highest punishment becomes the child slot; on ties A wins
                // over B and B over C.
                if (((BinaryIndividual)this[parentA]).Punishment >= ((BinaryIndividual)this[parentB]).Punishment && ((BinaryIndividual)this[parentA]).Punishment >= ((BinaryIndividual)this[parentC]).Punishment)
                {
                    child = parentA;
                    tmp_parentA = parentB;
                    tmp_parentB = parentC;
                }
                else
                    if (((BinaryIndividual)this[parentB]).Punishment >= ((BinaryIndividual)this[parentA]).Punishment && ((BinaryIndividual)this[parentB]).Punishment >= ((BinaryIndividual)this[parentC]).Punishment)
                    {
                        child = parentB;
                        tmp_parentA = parentA;
                        tmp_parentB = parentC;
                    }
                    else
                    {
                        child = parentC;
                        tmp_parentA = parentA;
                        tmp_parentB = parentB;
                    }
                


                // Punishments are refreshed only after all rounds, so later rounds in one pass
                // compare scores from before the earlier crossovers.
                CrossOver(child, tmp_parentA, tmp_parentB);
			}
            
            CalculatePunishment();       
		}
        public virtual void CrossOver(int Child, int ParentA, int ParentB)
        { }
        

        /// <summary>
        /// bestValue is read before the first round, so CalculatePunishment must already have run;
        /// Iterations returns the number of rounds done.
        /// </summary>
        public void Optimize(ref int Iterations)
        {
            double bestValue=BestIndividual;
            int i= 0;
            Iterations = 0;
            // With _iterations 5 the loop stops after five rounds in a row without a lower best,
            // or as soon as the best is zero or below.
            do
            {
                
                OptimizeOne();                                  
                // A lower best resets the stall counter, and a higher best throws.
                if (BestIndividual < bestValue)
                {   
                    i=0;
                    bestValue = BestIndividual;
                }
                else
                    if (BestIndividual > bestValue)
                        throw new Exception("this.BestItem>BestValue");
                    else i++;
                
                Iterations++;
            }
            while (i<_iterations && bestValue>0);            
        }

        /// <summary>
        /// One generation is one Selection pass.
        /// </summary>
        public void OptimizeOne()
        {
            Selection();            
        }      
	}
}
