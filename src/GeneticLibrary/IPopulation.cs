/*
 * Population contract: calculate punishments, and optimize with a count passed by ref.
 */
namespace GeneticLibrary
{
	public interface IPopulation
	{
		void CalculatePunishment();
		void Optimize(ref int Iterations);
	}
}
