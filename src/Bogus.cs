/*
 * Holds data only: two layer masks and a list of Brush entries, each pairing a prefab with
 * distance and angle ranges, a height offset and flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Bogus : MonoBehaviour {

   public enum AngleMode   { worldAligned, cameraAligned }

   /// <summary>
   /// Marked Serializable so Unity saves the entries stored in brushes.
   /// </summary>
   [Serializable]
   public class Brush {
      public string  brushName   = "New Brush";
      public GameObject
                     prefab;
      public float   minDistance = 0.5f, maxDistance = 2f;
      public float   minAngle    =   0f, maxAngle    = 15f;
      public float   heightOffset=  .1f;
      public bool    rotateToSurface   = true;
      public bool    checkObjectCollision = true;
      public Transform brushDirectory;
   }

   public LayerMask            groundLayers;
   public LayerMask            objectLayers;
   [HideInInspector]
   public List<Brush>          brushes = new List<Brush>();

}
