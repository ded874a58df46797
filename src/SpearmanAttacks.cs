/*
 * On a spearman attack, shows a half-second damage alert and knocks back the first GiantCombat
 * found in the scene.
 */
using UnityEngine;

public class SpearmanAttacks : MonoBehaviour
{
    public float spearmanDamage;

    public void SpearmanAttacked()
    {
        Notifications notifications = FindObjectOfType<Notifications>();
        notifications.ShowTimedNotification("TAKING DAMAGE", "ALERT", 0.5f);
        GiantCombat combat = FindObjectOfType<GiantCombat>();
        combat.KnockBack();
    }
}
