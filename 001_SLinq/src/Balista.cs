using UnityEngine;

public class Balista : MonoBehaviour {

   private Transform _trans;
   public float speed = 10f;
   /// <summary>
   /// Projectile prefabs the launcher can fire; speed applies to them.
   /// </summary>
   public GameObject[] projectiles;

}
