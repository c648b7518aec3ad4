/// <summary>
/// Runs simple timed tweens of position, scale, rotation, material alpha and sprite color as
/// coroutines on one component kept on a persistent object. The public methods read the instance
/// field directly, so Init or Instance must be called before them. Each tween captures its start
/// value, waits the delay, then each frame sets the value from elapsed over duration and yields a
/// frame. Overlapping tweens on the same property both write to it each frame.
/// </summary>
public class Tweener : UnityEngine.MonoBehaviour {
    public Tweener() {
    }
    public static Tweener instance = null;
    public static Tweener Instance {
        get {
            // Lazily creates the instance on first access; Init repeats the null check, so
            // repeated calls reuse one object.
            if (instance == null) {
                Init();
            }
            return instance;
        }
    }
    public static void Init() {
        if (instance == null) {
            UnityEngine.GameObject go = new UnityEngine.GameObject();
            go.name = "Tweener";
            // DontDestroyOnLoad keeps running tweens alive across scene loads.
            UnityEngine.Object.DontDestroyOnLoad(go);
            instance = go.AddComponent<Tweener>();
        }
    }
    public static void MoveTo(UnityEngine.GameObject go, UnityEngine.Vector3 target, float time, float delay = 0) {
        instance.StartCoroutine(GoMoveTo(go, target, time, delay));
    }
    private static System.Collections.IEnumerator GoMoveTo(UnityEngine.GameObject go, UnityEngine.Vector3 target, float time, float delay = 0) {
        // The start position is read before the delay, so moves made during the delay are
        // overwritten once the tween begins.
        UnityEngine.Vector3 pos = go.transform.position;
        float t = 0f;
        yield return new UnityEngine.WaitForSeconds(delay);
        // A time of zero or less skips the loop and leaves the object unchanged. The last step can
        // push t past time; Lerp clamps the ratio to 1, so the object ends exactly on target.
        while (t < time) {
            t += UnityEngine.Time.deltaTime;
            go.transform.position = UnityEngine.Vector3.Lerp(pos, target, t / time);
            yield return (object)0;
        }
    }
    public static void ScaleTo(UnityEngine.GameObject go, UnityEngine.Vector3 target, float time, float delay = 0) {
        instance.StartCoroutine(GoScaleTo(go, target, time, delay));
    }
    private static System.Collections.IEnumerator GoScaleTo(UnityEngine.GameObject go, UnityEngine.Vector3 target, float time, float delay = 0) {
        UnityEngine.Vector3 scale = go.transform.localScale;
        float t = 0f;
        yield return new UnityEngine.WaitForSeconds(delay);
        while (t < time) {
            t += UnityEngine.Time.deltaTime;
            // Slerp treats the scale as a vector, blending its direction and length rather than
            // each axis linearly; its ratio is also clamped to 1.
            go.transform.localScale = UnityEngine.Vector3.Slerp(scale, target, t / time);
            yield return (object)0;
        }
    }
    public static void FadeTo(UnityEngine.GameObject go, float target, float time, float delay = 0) {
        instance.StartCoroutine(GoFadeTo(go, target, time, delay));
    }
    private static System.Collections.IEnumerator GoFadeTo(UnityEngine.GameObject go, float target, float time, float delay = 0) {
        float t = 0f;
        UnityEngine.Color c = go.renderer.material.color;
        yield return new UnityEngine.WaitForSeconds(delay);
        while (t < time) {
            t += UnityEngine.Time.deltaTime;
            // The alpha blend is unclamped: with time 1 and frames of 0.3 s, t reaches 1.2, so
            // fading from alpha 1 to 0 ends at -0.2.
            go.renderer.material.color = new UnityEngine.Color(c.r, c.g, c.b, (1f - t / time) * c.a + t / time * target);
            yield return (object)0;
        }
    }
    public static void SpriteColorTo(UnityEngine.SpriteRenderer spriteRenderer, UnityEngine.Color target, float time, float delay = 0) {
        instance.StartCoroutine(GoSpriteColorTo(spriteRenderer, target, time, delay));
    }
    private static System.Collections.IEnumerator GoSpriteColorTo(UnityEngine.SpriteRenderer spriteRenderer, UnityEngine.Color target, float time, float delay = 0) {
        float t = 0f;
        UnityEngine.Color c = spriteRenderer.color;
        yield return new UnityEngine.WaitForSeconds(delay);
        while (t < time) {
            t += UnityEngine.Time.deltaTime;
            // Same unclamped linear blend per channel as the fade, starting from the color
            // captured before the delay.
            float r = (1f - t / time) * c.r + t / time * target.r;
            float g = (1f - t / time) * c.g + t / time * target.g;
            float b = (1f - t / time) * c.b + t / time * target.b;
            float a = (1f - t / time) * c.a + t / time * target.a;
            spriteRenderer.color = new UnityEngine.Color(r, g, b, a);
            yield return (object)0;
        }
    }
    public static void RotateTo(UnityEngine.GameObject go, UnityEngine.Vector3 target, float time, float delay = 0) {
        instance.StartCoroutine(GoRotateTo(go, target, time, delay));
    }
    private static System.Collections.IEnumerator GoRotateTo(UnityEngine.GameObject go, UnityEngine.Vector3 target, float time, float delay = 0) {
        UnityEngine.Vector3 rot = go.transform.localEulerAngles;
        float t = 0f;
        yield return new UnityEngine.WaitForSeconds(delay);
        while (t < time) {
            t += UnityEngine.Time.deltaTime;
            // Euler angles are blended as a plain vector with Slerp, not as a rotation.
            go.transform.localEulerAngles = UnityEngine.Vector3.Slerp(rot, target, t / time);
            yield return (object)0;
        }
    }
    public static void Stop() {
        // Stops every tween running on the shared instance, not only those for one object.
        instance.StopAllCoroutines();
    }
}
