/*
 * Holds a unit's type and appear effect; OnSpawned looks up the Giant's score entry for that type
 * and sends it on as UpdateScoreValues.
 */
using UnityEngine;

public class UnitDescriptor : MonoBehaviour
{

    /// <summary>
    /// Unity stores these as numbers, so reordering or inserting members changes the type of units
    /// already set.
    /// </summary>
    public enum UnitType {
        GenericProp,
        HouseSmall,
        HouseLarge,
        Peasant,
        FootSoldier,
        HorseSoldier,
        Cow,
        Tent,
        MarketStand,
        Brazier,
        Sheep,
        Chicken,
        None,
        Spearman,
        burningPeasant,
        fastPeasant,
        fastSoldier,
        goldenEgg,
        spike,
        thrownRock
    }

    public UnitType unitType = UnitType.GenericProp; //set in script in the editor
    public GameObject materializationEffect;

    /// <summary>
    /// The effect this unit appears with, spawned at that place.
    /// </summary>
    public GameObject SpawnMaterializationEffect(Vector3 position, Quaternion rotation)
    {
        return Instantiate(materializationEffect, position, rotation);
    }

    void OnSpawned()
    {
        ScoringInfo.ObjectScore info;
        try {
            // Any failure, such as no Giant object, no ScoringInfo, a lookup before its Start, or
            // no entry for the type, ends the method with nothing sent.
            info = GameObject.Find("Giant").GetComponent<ScoringInfo>().scoresPerType[unitType];
        } catch {
            return;
        }
        SendMessage("UpdateScoreValues", info);
    }
}
