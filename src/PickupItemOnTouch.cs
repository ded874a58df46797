using UnityEngine;

public class PickupItemOnTouch : MonoBehaviour
{
    public GiantCombat combat; //set in script in the editor

    /// <summary>
    /// A touched object with PickupInfo is picked up and removed; others are left alone.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        PickupInfo info = other.gameObject.GetComponent<PickupInfo>();
        if (info == null)
            return;
        combat.PickUp(info.weapon);
        Destroy(other.gameObject);
    }
}
