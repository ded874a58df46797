using UnityEngine;

public partial class SingleCrossHorizontalBehaviour : GridBehaviour
{
	
}
