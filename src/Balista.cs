using UnityEngine;

public class Balista : MonoBehaviour {

   private Transform _trans;
   public float speed = 10f;
   /// <summary>
   /// Projectile prefabs the launcher can fire; speed applies to them.
   /// </summary>
   public GameObject[] projectiles;
   public Transform firePosition;

   /// <summary>
   /// Launches one of the projectiles, picked at random, from firePosition with that velocity.
   /// </summary>
   public void Fire(Vector3 velocity)
   {
      GameObject projectile = Instantiate(projectiles[Random.Range(0, projectiles.Length)], firePosition.position, firePosition.rotation);
      projectile.GetComponent<BalistaProjectile>().Launch(velocity);
   }

}
