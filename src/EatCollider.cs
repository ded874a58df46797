using System;
using UnityEngine;

/// <summary>
/// The giant eats the edible things it touches: each is counted as eaten, told so, and posted with
/// its eat score from the giant's scoring table.
/// </summary>
public class EatCollider : MonoBehaviour
{
    public event Action<HitInfo> onPostScore = delegate { };

    private void OnTriggerEnter(Collider other)
    {
        Interactible interactible = other.GetComponent<Interactible>();
        UnitDescriptor descriptor = other.GetComponent<UnitDescriptor>();
        if (interactible == null || descriptor == null || interactible.interaction != Interactible.Interaction.Edible)
            return;

        HitInfo info = new HitInfo(descriptor.unitType, false, true, false, other.transform.position);
        ScoringInfo.ObjectScore objectScore;
        if (GetComponent<ScoringInfo>().scoresPerType.TryGetValue(descriptor.unitType, out objectScore))
            info.nutritionalValue = objectScore.eatScore;

        GameStats.RegisterEat(descriptor.unitType);
        other.SendMessage("OnEaten");
        onPostScore(info);
    }
}
