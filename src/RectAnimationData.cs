/*
 * Holds one rectangle animation step, an id, a Vector2 target, a duration and an easing type, all
 * set together by the constructor.
 */
using UnityEngine;

public partial struct RectAnimationData
{
    public string id;
    public Vector2 target;
    public float duration;
    public EasingType easingType;

    public RectAnimationData(string id, Vector2 target, float duration, EasingType easingType)
    {
        this.id = id;
        this.target = target;
        this.duration = duration;
        this.easingType = easingType;
    }
}
