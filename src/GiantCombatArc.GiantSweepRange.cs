/*
 * Gives the nested GiantSweepRange struct a constructor that sets start, end and reach from its
 * arguments.
 */
using UnityEngine;

public partial class GiantCombatArc : MonoBehaviour 
{

	public partial struct GiantSweepRange
	{
		
		public GiantSweepRange(Vector3 start, Vector3 end, float reach)
		{
			this.start = start;
			this.end = end;
			this.reach = reach;
		}
	}
}
