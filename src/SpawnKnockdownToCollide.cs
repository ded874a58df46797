using UnityEngine;

/// <summary>
/// On a knocked-down model: the person thrown off it is spawned in its place, for the giant to run
/// into, and counted as a spawn of the unit's type.
/// </summary>
public class SpawnKnockdownToCollide : MonoBehaviour
{
    public GameObject replacementSpawnPerson;
    public UnitDescriptor.UnitType type;

    private void Start()
    {
        if (replacementSpawnPerson == null)
            return;

        Instantiate(replacementSpawnPerson, transform.position, transform.rotation);
        GameStats.RegisterSpawn(type);
    }
}
