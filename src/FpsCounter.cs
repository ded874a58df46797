/*
 * Samples the frame rate and shows its average, minimum and maximum in the right half of the
 * screen. A coroutine begins half a second after Start and reads 1/deltaTime every updateInterval
 * seconds. Each reading goes into frameRate, and after every smoothingSteps readings their mean is
 * added as well. OnGUI draws only for the instance last started, and Stop ends its sampling.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

public class FpsCounter : MonoBehaviour
{
    public int smoothingSteps = 5;
    private List<float> frameRate;
    private float[] fps;
    private int fpsIndex = 0;

    /// <summary>
    /// Seconds between readings after the first.
    /// </summary>
    public float updateInterval = 0.4f;

    public static FpsCounter instance;
    public GUIStyle textStyle, resultStyle;

    private static int run = 0;

    struct FpsData
    {
        public float avgFps, lowFps, highFps;

        public FpsData(float avgFps, float lowFps, float highFps)
        {
            this.avgFps = avgFps;
            this.lowFps = lowFps;
            this.highFps = highFps;
        }
    }

    private static List<FpsData> tests = null;

    void Start()
    {
        instance = this;
        frameRate = new List<float>();
        // The buffer gets at least one slot, even when smoothingSteps is 0 or less.
        fps = new float[Mathf.Max(1, smoothingSteps)];

        StartCoroutine(MeasureFps());
    }

    /// <summary>
    /// Takes the first sample after half a second, then one every updateInterval.
    /// </summary>
    IEnumerator MeasureFps()
    {
        yield return new WaitForSeconds(.5f);
        
        while (true)
        {
            frameRate.Add(1 / Time.deltaTime);
            StoreFps(1 / Time.deltaTime);
            yield return new WaitForSeconds(updateInterval);
        }
    }
    
    void StoreFps(float frames)
    {
        fps[fpsIndex] = frames;

        fpsIndex++;

        // With smoothingSteps 5 and readings 30, 30, 40, 40 and 60, the mean 40 is added, so
        // frameRate holds both raw readings and means.
        if (fpsIndex >= smoothingSteps)
        {
            float newFps = 0;

            for (int i = 0; i < smoothingSteps; i++)
                newFps += fps[i];

            frameRate.Add(newFps / smoothingSteps);

            fpsIndex = 0;
        }
    }

    public void Stop()
    {
        if(instance == this)
            StopAllCoroutines();
    }

    void OnGUI()
    {
        if (instance != this)
            return;

        GUILayout.BeginArea(new Rect(Screen.width / 2 + 5, 0, Screen.width / 2, 50));

        // min starts from the first entry and max from 0, since readings are positive.
        float avg = 0, min = frameRate.Count > 0 ? frameRate[0] : 0, max = 0;

        for (int i = 0; i < frameRate.Count; i++)
        {
            avg += frameRate[i];
            if (frameRate[i] < min)
                min = frameRate[i];
            if (frameRate[i] > max)
                max = frameRate[i];
        }

        avg /= frameRate.Count;

        
        GUILayout.BeginHorizontal();
        
        GUILayout.BeginVertical();
        GUILayout.Label("Avg FPS:\nMin FPS\nMax FPS", textStyle, GUILayout.Width(64), GUILayout.Height(74));
        GUILayout.Label(((int)avg).ToString() + "\n" + ((int)min).ToString() + "\n" + ((int)max).ToString(), resultStyle, GUILayout.Width(64), GUILayout.Height(74));
        GUILayout.EndVertical();
        
        GUILayout.Space(84);
        
        GUILayout.Label("Graph:\n      max\n      min", textStyle, GUILayout.Width(64), GUILayout.Height(74));

        GUILayout.EndHorizontal();

        GUILayout.EndArea();
    }
}
