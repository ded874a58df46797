using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Animation debugger.
/// </summary>
public partial class AnimationDebugger : MonoBehaviour
{
    /// <summary>
    /// Determines mode of display
    /// </summary>
    public enum Mode
    {
        Weight,
        NormalizedTime
    }

    public Mode mode;

    /// <summary>
    /// Animation set.
    /// </summary>
    [Serializable]
    public class AnimationSet
    {
        public List<string> animations = new List<string>();
    }

    public List<AnimationSet> animationSetsToWatch = new List<AnimationSet>();

    private Animation _animations;

    public float backgroundAlpha = 128;
    public bool monitorAllAnimations;
    public bool sortByLayer;

    /// <summary>
    /// Called on first initialization
    /// </summary>
    void Awake()
    {
        // get animation
        _animations = gameObject.GetComponent<Animation>();

        // Monitor all states
        if (monitorAllAnimations)
            MonitorAllStates();

        // Sort animations by layer
        if (sortByLayer)
            SortByLayer(animationSetsToWatch);

        MakeColors();
    }

    void MakeColors()
    {
    }

    /// <summary>
    /// Raises the GU event. Draws the status bars for all animation states
    /// </summary>
    void OnGUI()
    {
        // skip if there are no animations
        if (_animations == null || _animations.GetClipCount() == 0)
            return;

        // skip if we're running too fast
#if !UNITY_3_5
        if (Time.deltaTime < .01666f)
            return;
#endif
        // done as a function for optimisation
        DrawStatus();
    }

    /// <summary>
    /// Draws the status bars for animation states
    /// </summary>
    private void DrawStatus()
    {
        // use all states if no sets are defined
        if (animationSetsToWatch.Count == 0)
        {
            foreach (AnimationState state in _animations)
            {
                DrawAnimation(state);
            }
        }
        // use the state sets defined by the designer
        else
        {
            foreach (AnimationSet set in animationSetsToWatch)
            {
                foreach (string animName in set.animations)
                {
                    if (_animations[animName])
                        DrawAnimation(_animations[animName]);
                    else
                        Debug.LogError("Animation " + animName + " can't be found.");
                }
            }
        }
    }

    /// <summary>
    /// Draws one state's bar: its name and value, as wide as the weight or the time in the
    /// current loop, on a background of backgroundAlpha (0 to 255).
    /// </summary>
    private void DrawAnimation(AnimationState state)
    {
        float value = mode == Mode.Weight ? state.weight : state.normalizedTime % 1f;

        Color c = GUI.color;
        GUI.color = new Color(c.r, c.g, c.b, backgroundAlpha / 255f);
        GUILayout.Box(state.name + " " + value.ToString("0.00"), GUI.skin.box, GUILayout.Width(64f + value * 200f));
        GUI.color = c;
    }

    /// <summary>
    /// Monitors all states.
    /// </summary>
    public void MonitorAllStates()
    {
        animationSetsToWatch.Add(new AnimationSet());

        foreach (AnimationState s in _animations)
        {
            animationSetsToWatch[animationSetsToWatch.Count - 1].animations.Add(s.name);
        }
    }

    /// <summary>
    /// Sorts the animations by layer.
    /// </summary>
    /// <param name="sets">Sets.</param>
    public void SortByLayer(IEnumerable<AnimationSet> sets)
    {
        foreach (AnimationSet set in sets)
        {
            set.animations.Sort(delegate (string x, string y)
            {
                // sort by key first
                int compared = _animations[x].layer.CompareTo(_animations[y].layer);

                // sort alphabetically is layer is the same
                return compared == 0 ? x.CompareTo(y) : compared;
            });
        }
    }
}
