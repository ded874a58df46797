/*
 * Marks a pickup with the weapon mode that PickupItemOnTouch passes to GiantCombat.PickUp.
 */
using UnityEngine;

public class PickupInfo : MonoBehaviour
{
    public GiantCombat.WeaponMode weapon;
}
