using System;

namespace BL.Dtr.Constants
{
	/// <summary>
	/// The DtrCompairByAscend class supplies a comparing capacity for sorting.
	/// </summary>
	public class DtrCompairByAscend:System.Collections.IComparer
	{
		/// <summary> 
		/// The method returns the compare result for ascending order.
		/// </summary>	
		public Int32 Compare(Object x,Object y)
        {
            // Ordering comes entirely from DtrCons.CompairByAscend, so every list using this
            // comparer sorts the same way.
            return DtrCons.CompairByAscend(x, y);
        }
	}
}
