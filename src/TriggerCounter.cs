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

    private void Awake()
    {
        _trans = transform;
        _myCollider = GetComponent<BoxCollider>();
        _insiders = new List<GameObject>();
    }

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
        // The trigger catches what enters it on its own only in rage; otherwise the action running
        // it checks the insiders.
        _myCollider.enabled = modeSwitcher.rageModeOn;
    }

    /// <summary>
    /// Counts in each collider now overlapping the box, whether or not the trigger itself is on;
    /// those of the object the box belongs to are left out.
    /// </summary>
    public void CheckInsiders()
    {
        foreach (Collider other in FindObjectsOfType<Collider>())
        {
            if (other.transform.root != _trans.root && other.bounds.Intersects(_myCollider.bounds))
                OnTriggerEnter(other);
        }
    }

    public void DrawGizmos(float alpha)
    {
        // In the editor Awake has not run, so the fields are set up here.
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
