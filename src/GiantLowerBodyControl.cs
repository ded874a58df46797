/*
 * Blends the giant's lower-body clips from a coroutine started in Awake and run every frame. It
 * turns the blend toward an angle when forward input passes 0.8 with no option offered, or when an
 * option is offered and option1 is taken. FaceAngle chooses the running or squatting set and keeps
 * weight by reference, so the blend eases across frames.
 */
using System.Collections;
using UnityEngine;

public class GiantLowerBodyControl : MonoBehaviour
{
    public Transform rootTrans;
    public PlayerInput playerInput;
    public Animation animator;
    public TripartiteAttackClipSet runningSet;
    public TripartiteAttackClipSet runningSquattingSet;

    private float weight = 0;
    private float targetAngle = 0;

    private void Awake()
    {
        StartCoroutine(UpdateLowerBodyAnimations());
    }

    public void SetAngle(float angle)
    {
    }

    IEnumerator AnimationTesting(float duration)
    {
        while (duration > 0)
        {
            duration -= 0.5f;

            FaceAngle(targetAngle);

            yield return null;
        }

        playerInput.animationTesting = false;
        yield return null;
    }

    IEnumerator UpdateLowerBodyAnimations()
    {        
        float angle;
        while (true)
        {
            // During animation testing, the stored targetAngle replaces the input angle.
            angle = playerInput.animationTesting ? targetAngle : playerInput.angle;

            if (playerInput.vertMove > 0.8f && !playerInput.hasOption
                || playerInput.hasOption && playerInput.option1)
            {
                FaceAngle(angle);
            }

            yield return null;
        }
    }    

    private void FaceAngle(float faceAngle)
    {
        // Standing, only horizontal input sets the angle: below -0.1 gives 90, above 0.1 gives
        // -90, and otherwise 0. Squatting keeps the angle passed in.
        if (!playerInput.squatting)
        {
            if (playerInput.horzMove < -0.1f)
                faceAngle = 90f;
            else if (playerInput.horzMove > 0.1f)
                faceAngle = -90f;
            else
                faceAngle = 0f;
        }

        var clipSet = !playerInput.squatting ? runningSet : runningSquattingSet;

        clipSet.GetAnimationStateCurveWeight(animator, faceAngle, playerInput.squatting, ref weight);
    }
}
