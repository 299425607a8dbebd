/*
 * Holds a chromosome as a string of bit characters and, when built with the full constructor,
 * splits it into fixed-width genes for BinaryChromosome to decode, or flips a fixed number of
 * distinct random bits in it. The string-only constructor sets just the chromosome, leaving the
 * decoder, random source and value array null, so DecodeChromsome and Mutate need the full
 * constructor. Punishment has no setter, and _punishment is protected, so only a derived class can
 * give it a value, typically by overriding CalculatePunishment.
 */
using System;
using System.Collections;
using GeneticOperators;

namespace GeneticLibrary
{
    public class BinaryIndividual : IIndividual
	{
        protected string _chromosome;
		protected float _punishment;
        protected int _precision;
        protected BinaryChromosome _binaryChromosome;
        private Random _random;
        protected int _genes;
        protected int _numberOfMutations;
        protected int[] _values;
        
		public BinaryIndividual(int Precision, int Max, int Min, int Genes, int NumberOfMutations)
		{
            _precision = Precision;
            _binaryChromosome = new BinaryChromosome(Precision, Max, Min);
            _random = new Random();
            _genes = Genes;
            _numberOfMutations = NumberOfMutations;
            _values = new int[Genes];              
		}        
        public BinaryIndividual(string Chromosome)
		{
            _chromosome = Chromosome;
		}
		
		public virtual void InitializeIndividual()
		{

		}
                
        #region Properties
        public string Chromosome
		{
			get
			{
                return _chromosome;
			}
			set
			{
                _chromosome = value;
			}
		}
        public float Punishment
		{
			get
			{
				return _punishment;
			}
		}		
        #endregion
		      
        public virtual void DecodeChromsome()
        {
            string chromosomePart = "";
            for (int i = 0; i < _genes; i++)
            {
                // Gene i is read from offset i * _precision; with precision 3, gene 2 covers
                // characters 6 to 8, so the chromosome needs at least _genes * _precision
                // characters or Substring throws.
                chromosomePart = _chromosome.Substring(i * _precision, _precision);
                _values[i] = _binaryChromosome.DecodeChromosome(chromosomePart);
            }
        }
        
        public virtual void CalculatePunishment()
        {
        }
        
		public virtual void Mutate()
		{
            char[] mutatedChromosome = new char[_chromosome.Length];
            // Strings are immutable, so the bits are changed in a char array and turned back into
            // a string at the end.
            _chromosome.CopyTo(0, mutatedChromosome, 0, _chromosome.Length);

            // Remembers the positions already flipped so that each mutation hits a different bit;
            // _numberOfMutations must not exceed the chromosome length, or no unused position
            // remains.
            ArrayList mutationPlaces = new ArrayList();
            int bitPosition=0;
            for (int i = 0; i < _numberOfMutations;)
            {
                do
                {
                    bitPosition = _random.Next(_chromosome.Length);
                }
                while (mutationPlaces.Contains(bitPosition));
                mutationPlaces.Add(bitPosition);

                mutatedChromosome[bitPosition] = Mutation.MutateBit(mutatedChromosome[bitPosition]);
                i++;
            }
            _chromosome = new String(mutatedChromosome);
		}		
	}
}
