/*
 * Decides each peasant's sex once at start by keeping one of two child models and destroying the
 * other, then names the object from the matching part of a fixed list.
 */
using UnityEngine;

public class ChoosePeasantSex : MonoBehaviour
{
    public GameObject male;
    public GameObject female;

    //this is not pretty, but it works.
    private string[] names = new string[] {
        "Brant Holloway",//bases
        "Cedric Pennock",
        "Dorian Vale",
        "Emmett Crane",
        "Fergus Lyle",
        "Gideon Marsh",
        "Horace Quill",
        "Ivo Brandt",

        "Jasper Thorne",//middle frame

        "Kasimir Fenn",
        "Lambert Voss",
        "Milo Harker",
        "Niels Orban",
        "Osric Dunmore",
        "Pim Alder",
        "Quentin Rook",
        "Rutger Stave",

        "Agatha Wren",//middle frame

        "Beatrix Holm",
        "Clara Fenwick",
        "Delia Thorpe",
        "Edith Larkspur",
        "Freya Calloway",
        "Greta Sommer",
        "Hilde Ashby",
        "Ingrid Pell",

        "Judith Crow",//middle frame
        "Katrin Moss",
        "Lotte Finch",
        "Mabel Quincy",
        "Nell Harrow",
        "Odile Sparrow",
        "Petra Lund",
        "Rowena Kemp",
        "Sybil Grange",
        "Tilda Wick",
        "Ursula Penn",
        "Vera Lockwood",
        "Wilma Dray",
        "Yvette Crosby",
        "Zelda Marr"
    };

    private void Start()
    {
        // Random.value lies between 0 and 1, so the male branch runs with chance 9/24 = 0.375 and
        // the female branch otherwise.
        if(Random.value < (9.0f / 24.0f))
        {
            // The male keeps its model but loses its FaceAndBeard child object and its
            // clothes-changing component.
            Destroy(male.GetComponentInChildren<FaceAndBeard>().gameObject);
            Destroy(female);
            // The int Random.Range excludes its upper bound, so males take only indices 0 to 5.
            name = names[Random.Range(0, 6)];
            Destroy(male.GetComponent<ChangePeasantClothesOnStartUp>());
        }
        else
        {
            Destroy(male);
            GetComponentInParent<LookAtCameraSpriteType>().type = LookAtCameraSpriteType.Type.female;
            // Females take index 17 through the last entry.
            name = names[Random.Range(17, names.Length)];
            Destroy(male.GetComponent<ChangePeasantClothesOnStartUp>());
        }
    }
}
