using UnityEngine;

using System.Collections;

/// <summary>
/// Allows to specify a target or targetPosition.
/// Used by the cutscene script.
/// </summary>
public abstract class TargetedCameraScript : CameraScript
{
    /// <summary>
    /// The target is a private copy: setters move one hidden object to the given position and do
    /// not follow later moves of the source.
    /// </summary>
    private Transform _target;

    public Transform target
    {
        get
        {
            return _target;
        }
        set
        {
            if (_target == null)
                _target = new GameObject().transform;

            // Assigning null throws, since value.position is read.
            _target.position = value.position;
        }
    }

    public Vector3 targetPosition
    {
        set 
        {
            if (_target == null)
                _target = new GameObject().transform;

            _target.position = value;
        }
    }

    public bool followTarget = false;

    public float duration = 1;
    protected bool completed;

    /// <summary>
    /// Ends only when the hidden target object is destroyed.
    /// </summary>
    IEnumerator WaitForCompleted()
    {
        while (_target != null)
        {
            yield return null;
        }

        completed = true;

        yield break;
    }

    IEnumerator WaitForDuration()
    {
        yield return new WaitForSeconds(duration);

        completed = true;

        yield break;
    }

    /// <summary>
    /// A duration of 0 or less waits for the target to go away; a positive duration sets completed
    /// after that many seconds.
    /// </summary>
    public override void OnStartMoving()
    {
        completed = false;

        // The waits are started by name, so a restart stops an earlier wait of either kind.
        StopCoroutine("WaitForDuration");
        StopCoroutine("WaitForCompleted");

        if (duration <= 0)
            StartCoroutine("WaitForCompleted");
        else
            StartCoroutine("WaitForDuration");
    }

    public override void OnStopMoving()
    {
        completed = false;
    }
}
