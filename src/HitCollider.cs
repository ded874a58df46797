using System;
using UnityEngine;

/// <summary>
/// The giant smashes the smashable things its body or hit volumes strike: each is counted as killed
/// and posted with its hit score from the giant's scoring table.
/// </summary>
public class HitCollider : MonoBehaviour
{
    public event Action<HitInfo> onPostScore = delegate { };

    private void OnTriggerEnter(Collider other)
    {
        Interactible interactible = other.GetComponent<Interactible>();
        UnitDescriptor descriptor = other.GetComponent<UnitDescriptor>();
        if (interactible == null || descriptor == null || interactible.interaction != Interactible.Interaction.Smashable)
            return;

        HitInfo info = new HitInfo(descriptor.unitType, true, false, false, other.transform.position);
        ScoringInfo.ObjectScore objectScore;
        if (GetComponent<ScoringInfo>().scoresPerType.TryGetValue(descriptor.unitType, out objectScore))
            info.nutritionalValue = objectScore.hitScore;

        GameStats.RegisterKill(descriptor.unitType);
        onPostScore(info);
    }
}
