using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Damages each object once per entry and remembers it until it leaves or Clear is called.
/// </summary>
public class TriggerCounter : MonoBehaviour
{
    private Transform _trans;
    private BoxCollider _myCollider;
    private List<GameObject> _insiders;

    private void OnTriggerEnter(Collider other)
    {
        // Stops a second damage hit while the object stays inside.
        if (_insiders.Contains(other.gameObject))
            return;

        var health = other.gameObject.GetComponent<Health>();
        if (health != null) health.Damage();

        _insiders.Add(other.gameObject);
    }

    public void Clear()
    {
        _insiders.Clear();
    }

    private void OnTriggerExit(Collider other)
    {
        _insiders.Remove(other.gameObject);
    }

    private void Update()
    {
        // Equivalent to enabled == rageModeOn, so the state flips every frame when not in rage and
        // stays put in rage.
        _myCollider.enabled = !(_myCollider.enabled ^ modeSwitcher.rageModeOn);
    }

    public void DrawGizmos(float alpha)
    {
        // The fields are set up lazily only here, so the trigger callbacks need DrawGizmos to have
        // run first.
        if (_myCollider == null)
        {
            _trans = transform;
            _myCollider = GetComponent<BoxCollider>();
            _insiders = new List<GameObject>();
        }

        if (modeSwitcher.rageModeOn)
            Godly.DrawCubeGizmo(_trans.position, _myCollider.size, _trans.rotation, 0.1f, Color.red, alpha, false, true);
        else
            Godly.DrawCubeGizmo(_trans.position, _myCollider.size, _trans.rotation, 0.1f, Color.yellow, alpha, false, true);
    }
}
