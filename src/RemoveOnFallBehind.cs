using UnityEngine;
using SLinq;

public class RemoveOnFallBehind : MonoBehaviour
{
    public GridNavigator navigator; //set in script in the editor
    GiantFollowCurve giant;
    /// <summary>
    /// Extra distance margin before removal, in the curve's distance units.
    /// </summary>
    public int destroyBelow; //set in script in the editor
    private void Start() {
        navigator.onGiantSpawned += OnGiantSpawned;
    }
    
    void OnGiantSpawned(GameObject giant)
    {
        this.giant = giant.GetComponent<GiantFollowCurve>();
    }

    /// <summary>
    /// Unsubscribes so the navigator does not call back into a destroyed object.
    /// </summary>
    private void OnDestroy()
    {
        navigator.onGiantSpawned -= OnGiantSpawned;
    }

    void Update()
    {
        if(giant)
        {
            // This object's position along the giant's curve, found with 10 iterations.
            float u = giant.CalculateU(transform.position, 10);
            // Removed once the giant has passed this position by more than the margin.
            if (giant.distance > u + destroyBelow)
            {
                Destroy(gameObject);
            }
        }
    }
}
