/*
 * Switches its own GameObject inactive as soon as Start runs.
 */
using UnityEngine;

public class DeactivateOnStart : MonoBehaviour {

   void Start() {
      gameObject.SetActive( false );
   }

}
