// Stand-in for the Unity engine's UI slider.
namespace UnityEngine.UI;

public class Slider : Component
{
    /// <summary>
    /// The value is not clamped here. Unity's Slider clamps it to minValue..maxValue.
    /// </summary>
    public float value;
}
