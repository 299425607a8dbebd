/*
 * Steps a population uses to set up, decode, score and mutate one candidate.
 */
namespace GeneticLibrary
{
	public interface IIndividual
	{
		void InitializeIndividual();
        void DecodeChromsome();
        void CalculatePunishment();

        void Mutate();		
	}
}
