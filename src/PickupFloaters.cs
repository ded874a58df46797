using UnityEngine;

public class PickupFloaters : MonoBehaviour
{
    public Floaters floaters; //set in script in the editor
    public GiantSpawner spawner; //set in script in the editor
    GiantCombat combat;
    void Start() { spawner.onSpawned += OnSpawned; }
    /// <summary>
    /// Keeps the latest giant's combat so OnDestroy can unsubscribe from it.
    /// </summary>
    void OnSpawned(GameObject instance)
    {
        combat = instance.GetComponent<GiantCombat>();
        combat.pickedup += OnPickedup;
    }

    /// <summary>
    /// Only the fire pickup shows a floater; other weapons are silent.
    /// </summary>
    void OnPickedup(GiantCombat.WeaponMode weapon)
    {
        if (weapon == GiantCombat.WeaponMode.FIRE)
            floaters.Spawn("catch fire!!");
    }

    /// <summary>
    /// Unsubscribes so a destroyed listener is not called by a giant or spawner that outlives it.
    /// </summary>
    private void OnDestroy()
    {
        if(spawner != null)
            spawner.onSpawned -= OnSpawned;
        if(combat != null)
            combat.pickedup -= OnPickedup;
    }
}
