/*
 * Holds camera shots, each naming a script, a layer of the CameraControl found in Awake, and cut,
 * fade and black timings. StopCutscene stops running coroutines and hard-cuts every shot's layer
 * to nothing, which drops each layer's weight to 0.
 */
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;


[Serializable]
public class CameraShot
{
    public TargetedCameraScript cameraScript;
    public int layer;
    public CameraCutType cutType;
    public EasingType easingType;
    public float cutDuration;
    public float shotDuration;

    public float blackTimeStart, blackTimeEnd;
    public float fadeTimeStart, fadeTimeEnd;
    public bool startOnBlack, endOnBlack;
}

public class Cutscene : MonoBehaviour
{
    public List<CameraShot> shots;
    private int currentShot = 0;

    public string cutsceneName;
    
    CameraControl cameraControl;
    
    public bool CrossfadeOut;
    public float fadeOutTime;

    void Awake()
    {
        cameraControl = FindObjectOfType<CameraControl>();
    }

    public void StopCutscene()
    {
        StopAllCoroutines();
        StartCoroutine(StopCutsceneCoroutine());
    }

    IEnumerator StopCutsceneCoroutine()
    {
        for (int i = 0; i < shots.Count; i++)
        {
            if (shots[i].layer == -1)
                continue;
            
            // A shot's layer is a position in the layers list, not a layer number; −1 means none.
            cameraControl.layers[shots[i].layer].CutTo(null, 0, false, EasingType.Linear);
        }

        yield break;
    }
}
