/*
 * On Awake, destroys the referenced object unless it is null or this GameObject, then always
 * removes this component.
 */
using UnityEngine;

public class DestroyOnAwake : MonoBehaviour {

   public GameObject    objectToDestroy;

   //------------------------------------------------------------
   void Awake()
   {
      if( objectToDestroy == null || objectToDestroy == gameObject ) {
         Destroy( this );
         return;
      }

      Destroy( objectToDestroy );
      Destroy( this );
   }

}
