/*
 * Blends the camera layers into one pose for mainCamera: layers with weight add their position,
 * forward, up and field of view in proportion to their weight. When no layer has weight,
 * mainScript alone gives the pose. Additive scripts then shift the position. LateUpdate drives
 * this while updateAutomatically is set and a camera exists; otherwise UpdateCamera can be called
 * directly.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

public class CameraControl : MonoBehaviour
{
    public List<CameraLayer> layers;
    private Dictionary<int, CameraLayer> layerIndex;
    private List<AdditiveCameraScript> additiveCameraScripts;

    public Camera mainCamera;
    private Camera[] allCameras;
    public CameraScript mainScript; // used when layers are empty

    public bool updateAutomatically = true;

    public AdditiveCameraScript defaultAdditiveScript;

    void Awake()
    {
        layerIndex = new Dictionary<int, CameraLayer>();
        for (int i = 0; i < layers.Count; i++)
        {
            // Each serialized layer is replaced by a fresh one that keeps only its number, so it
            // starts with weight 0 and no script; if two layers share a number, the index keeps
            // the later one.
            layers[i] = new CameraLayer(this, layers[i].layerNumber);
            layerIndex[layers[i].layerNumber] = layers[i];
        }

        additiveCameraScripts = new List<AdditiveCameraScript>();

        if (defaultAdditiveScript != null)
            AddAdditiveCamera(defaultAdditiveScript);
    }

    public void AddAdditiveCamera(AdditiveCameraScript c)
    {
        additiveCameraScripts.Add(c);
    }

    public void RemoveAdditiveCamera(AdditiveCameraScript c)
    {
        additiveCameraScripts.Remove(c);
    }

    /// <summary>
    /// i is a layer number, not a position in layers; an unknown number changes nothing.
    /// </summary>
    public void RemoveLayer(int i)
    {
        if (layerIndex.ContainsKey(i))
        {
            layers.Remove(layerIndex[i]);
            layerIndex.Remove(i);
        }
    }

    private IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();

        if (mainCamera == null)
            mainCamera = GetComponent<Camera>();
    }

    /// <summary>
    /// Waits for a camera: the first frame can end before Start falls back to this object's own.
    /// </summary>
    void LateUpdate()
    {
        if (updateAutomatically && mainCamera != null)
            UpdateCamera();
    }

    public void UpdateCamera()
    {
        Vector3 pos = Vector3.zero;
        Vector3 forward = Vector3.zero;
        Vector3 up = Vector3.zero;
        float fov = 90;

        float totalWeight = 0;
        for (int i = 0; i < layers.Count; i++)
            totalWeight += layers[i].weight;

        // With no layer weight the main script decides; without one, the camera stays as it was
        // this frame.
        if (totalWeight <= 0)
        {
            if (mainScript == null)
                return;

            if (mainScript != null)
                mainScript.GetPositionAndLookVector(ref pos, ref forward, ref up);

            if (mainScript != null)
                mainScript.GetFieldOfView(ref fov);
        }
        else
        {
            float pScale;
            // fov restarts at 0 and collects each layer's share: weights 1 and 3 with fields of
            // view 60 and 80 give 0.25·60 + 0.75·80 = 75.
            fov = 0;
            for (int i = 0; i < layers.Count; i++)
            {
                if (layers[i].weight == 0)
                    continue;

                // Each weighted layer adds its pose by its share of the total weight.
                pScale = layers[i].weight / totalWeight;

                Vector3 lPos = Vector3.zero, lForward = Vector3.zero, lUp = Vector3.zero;
                float lFov = 90;
                layers[i].GetPositionAndLookVector(ref lPos, ref lForward, ref lUp, ref lFov);
                pos += lPos * pScale;
                forward += lForward * pScale;
                up += lUp * pScale;
                fov += lFov * pScale;
            }
        }

        // The rotation is set from the blended pose before the additive scripts run, so their
        // offsets move the camera without turning it.
        mainCamera.transform.position = pos;
        mainCamera.transform.LookAt(pos + forward, up);

        foreach (AdditiveCameraScript cam in additiveCameraScripts)
            cam.GetPositionOffset(ref pos, forward, up);

        mainCamera.transform.position = pos;
        mainCamera.fieldOfView = fov;
    }
}
