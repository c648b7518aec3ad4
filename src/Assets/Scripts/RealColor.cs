/// <summary>
/// Keeps opaque colors as mutable shared static fields and snaps a color to pure channels.
/// Assigning to one of the fields changes it for every reader.
/// </summary>
public class RealColor : UnityEngine.MonoBehaviour {
    public RealColor() {
    }
    public static UnityEngine.Color white = new UnityEngine.Color(1f, 1f, 1f, 1f);
    public static UnityEngine.Color black = new UnityEngine.Color(0f, 0f, 0f, 1f);
    public static UnityEngine.Color blue = new UnityEngine.Color(0f, 0f, 1f, 1f);
    public static UnityEngine.Color red = new UnityEngine.Color(1f, 0f, 0f, 1f);
    public static UnityEngine.Color green = new UnityEngine.Color(0f, 1f, 0f, 1f);
    public static UnityEngine.Color yellow = new UnityEngine.Color(1f, 1f, 0f, 1f);
    public static UnityEngine.Color magenta = new UnityEngine.Color(1f, 0f, 1f, 1f);
    /// <summary>
    /// Each channel in 0..1 rounds to 0 or 1, so (0.7, 0.2, 0.9) becomes magenta; alpha is always
    /// set to 1.
    /// </summary>
    public static UnityEngine.Color GetRoundedPixelColor(UnityEngine.Color c) {
        return new UnityEngine.Color(UnityEngine.Mathf.Round(c.r), UnityEngine.Mathf.Round(c.g), UnityEngine.Mathf.Round(c.b), 1f);
    }
}
