using UnityEngine;

public class PickupItemOnTouch : MonoBehaviour
{
    public GiantCombat combat; //set in script in the editor

    /// <summary>
    /// Every trigger is treated as a pickup; a collider without PickupInfo throws before the
    /// destroy.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        PickupInfo info = other.gameObject.GetComponent<PickupInfo>();
        combat.PickUp(info.weapon);
        Destroy(other.gameObject);
    }
}
