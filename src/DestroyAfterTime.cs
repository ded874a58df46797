/*
 * Destroys its GameObject once a Timer of destroyAfterSeconds expires, checking once per frame
 * from a coroutine Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour {

   public float destroyAfterSeconds = 3f;

   //------------------------------------------------------------
   IEnumerator Start()
   {
      Timer timer    = new Timer( destroyAfterSeconds );
      timer.Tick();
      while( !timer.Expired ) yield return null;
      Destroy( gameObject );
   }
}
