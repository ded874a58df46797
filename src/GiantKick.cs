/*
 * Plays a left or right kick clip for the giant and, while the kick lasts, has the matching foot's
 * trigger counter damage what it overlaps. isPlaying blocks a new kick until ResetAttack clears it
 * and empties that trigger's list, so a later kick can hit the same target. playerInput.kicking is
 * true only while the kick is being started.
 */
using UnityEngine;

public partial class GiantKick : GiantCombatAction
{
    public Transform rootTrans;
    public Animation animator;
    public PlayerInput playerInput;
    public Footwork footwork;

    public TriggerCounter kickTriggerRight;
    public TriggerCounter kickTriggerLeft;

    public Collider leftFootCollider;
    public Collider rightFootCollider;
    private Collider currentKickCollider;
    private TriggerCounter currentTrigger;

    public string kickAnimation_Left = "kick_Left";
    public string kickAnimation_Right = "kick_Right";

    public void Kick(Interactible target)
    {
        if(isPlaying)
            return;
        playerInput.kicking = true;
        DoKick(target);
        playerInput.kicking = false;
    }      

    private void DoKick(Interactible target)
    {
        isPlaying = true;
        string clipToPlay;
        // shiftRight selects the right clip, collider and trigger; otherwise the left set is used.
        if (playerInput.shiftRight)
        {
            clipToPlay = kickAnimation_Right;
            currentKickCollider = rightFootCollider;
            currentTrigger = kickTriggerRight;
        }
        else
        {
            clipToPlay = kickAnimation_Left;
            currentKickCollider = leftFootCollider;
            currentTrigger = kickTriggerLeft;          
        }

        // Footwork turns to attacking when the giant is not moving, or when it is moving and the
        // kick side matches the snap side; otherwise the moving footwork stays.
        if (footwork.currentType != Footwork.Type.Moving)
            footwork.Set(Footwork.Type.Attacking);
        else if(playerInput.shiftRight == playerInput.horzSnapRight)
            footwork.Set(Footwork.Type.Attacking);

        animator.CrossFade(clipToPlay);
        StartCoroutine(StartCoolDown());
    }

    public void ResetAttack()
    {
        isPlaying = false;
        currentTrigger.Clear();
    }

    void Update()
    {
        if (!isPlaying) return;
        // Overlaps are counted by hand each frame, because the trigger's own collider is enabled
        // only in rage mode.
        currentTrigger.CheckInsiders();
    }

    private void OnDrawGizmos()
    {
        // The faint gizmo is drawn only before any kick has chosen a collider.
        if (currentKickCollider != null) return;
        DrawGizmos(0.15f);
    }

    private void OnDrawGizmosSelected()
    {
        DrawGizmos(1f);
    }
}
