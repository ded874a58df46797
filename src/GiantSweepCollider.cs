/*
 * Turns on the giant's sweep hit box, sized and raised for a jump or an attack range. After
 * sweepDuration, halved in rage mode, EndSweep turns it off again. The combat arc's arming flag is
 * off while the sweep lasts and is set back on by EndSweep. The Rage component is fetched from the
 * root each time a sweep starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GiantSweepCollider : MonoBehaviour
{
    public BoxCollider myCollider;
    public GiantCombatArc myGiantCombatArc;
    private Transform _trans;

    public Transform colliderChild;

    public float sweepDuration = 0.25f;

    public Rage rage;

    private void Start()
    {
    }

    public void StartSweep(GiantCombatArc.GiantSweepRange range)
    {
        rage = this.transform.root.gameObject.GetComponent<Rage>();

        myGiantCombatArc.arming = false;
        // Any other range leaves the hit box as it is but still starts the timer that turns it
        // off.
        switch (range)
        {
            case GiantCombatArc.GiantSweepRange.SweepJumpRange:
                // Both ranges use a 3.4 by 2.5 by 1 box; the jump range sits at height 1.8 and the
                // attack range at 1.
                colliderChild.localScale = new Vector3(3.4f, 2.5f, 1f);
                colliderChild.localPosition = new Vector3(0, 1.8f, 0);
                gameObject.DeepActive(true);
                break;
            case GiantCombatArc.GiantSweepRange.SweepAttackRange:
                colliderChild.localScale = new Vector3(3.4f, 2.5f, 1f);
                colliderChild.localPosition = new Vector3(0, 1f, 0);
                gameObject.DeepActive(true);
                break;
        }

        StartCoroutine(EndSweep());
    }

    private IEnumerator EndSweep()
    {
        var timer = new Timer(0);

        // Example: the default 0.25 s sweep lasts 0.125 s in rage mode.
        if (modeSwitcher.rageModeOn)
            timer.Reset(sweepDuration / 2);
        else
            timer.Reset(sweepDuration);

        while (!timer.Expired)
        {
            yield return null;
        }

        gameObject.DeepActive(false);

        myGiantCombatArc.arming = true;
    }

    private void OnDrawGizmos()
    {
        DrawGizmos(0.15f);
    }

    private void OnDrawGizmosSelected()
    {
        DrawGizmos(1f);
    }

    private void DrawGizmos(float alpha)
    {
        if (_trans == null)
           _trans = transform;

        if (colliderChild == null) return;

        Godly.DrawCubeGizmo(colliderChild.localPosition, colliderChild.localScale, _trans.rotation, 0.1f, Color.blue, alpha, false, true);
    }
}
