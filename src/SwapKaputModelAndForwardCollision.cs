/*
 * On any trigger entry, puts the wrecked model at this object's place with the prefab's scale,
 * passes the replacement person and unit type to its SpawnKnockdownToCollide if it has one,
 * forwards the collider to forwardTo, then calls Die on this object's IKnockedDown.
 */
using UnityEngine;

public class SwapKaputModelAndForwardCollision : MonoBehaviour
{
    public GameObject kaputPrefab;
    public GameObject replacementSpawnPerson;
    public UnitDescriptor.UnitType unitType = UnitDescriptor.UnitType.HorseSoldier;
    public KaputOnImpactModelSwap forwardTo; //set in script in the editor

    private void OnTriggerEnter(Collider other)
    {
        GameObject instance = Instantiate(kaputPrefab, transform.position, transform.rotation);
        instance.transform.localScale = kaputPrefab.transform.localScale;

        SpawnKnockdownToCollide collide = instance.GetComponentInChildren<SpawnKnockdownToCollide>();
        if (collide != null)
        {
            collide.replacementSpawnPerson = replacementSpawnPerson;
            collide.type = unitType;
        }
        if (forwardTo != null)  //is needed for destroyed houses. But for horsesoldiers it's a bit dicy.
            forwardTo.OnRigidBodyEnter(other);

        GetComponent<IKnockedDown>().Die();
    }
}
