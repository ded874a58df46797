/*
 * Tags a GameObject with a free-form objectType string and holds no behaviour.
 */
using UnityEngine;

public class BogusObject : MonoBehaviour {

   public string     objectType;

}
