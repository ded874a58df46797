using System.Collections;
using UnityEngine;

/// <summary>
/// An attack of the giant's that plays once at a time: isPlaying holds while it runs, and after
/// coolDown seconds the action is reset, as the end of its clip would.
/// </summary>
public class GiantCombatAction : MonoBehaviour
{
    public float coolDown = 1f;

    protected bool isPlaying;

    protected IEnumerator StartCoolDown()
    {
        yield return new WaitForSeconds(coolDown);

        SendMessage("ResetAttack");
    }

    /// <summary>
    /// Shows the action's hit volumes in the editor, at alpha opacity.
    /// </summary>
    protected void DrawGizmos(float alpha)
    {
        foreach (TriggerCounter trigger in GetComponentsInChildren<TriggerCounter>())
        {
            trigger.DrawGizmos(alpha);
        }
    }
}
