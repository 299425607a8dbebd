/*
 * Typed wrapper over CollectionBase that stores IIndividual items, casting on read; CollectionBase
 * checks index bounds for get and set.
 */
using System.Collections;
using GeneticOperators;

namespace GeneticLibrary
{
	public class IndividualCollection : CollectionBase
	{
		public IndividualCollection()
		{			
		}
				
		public void Add(IIndividual individual)
		{
			List.Add(individual);
		}

		public IIndividual this[int key]
		{
			get
			{
				return (IIndividual)List[key];
			}
			set
			{
				List[key] = value;
			}
		}
	}
}
