/// <summary>
/// Counts whole seconds down on a UI Text on the same object, turning it red at five or less and
/// yellow above, and raises OutOfTime when it reaches zero. timeText is only set in Start, so
/// SetTime and AddTime need Start to have run first. StartCount also places the text just below a
/// white line found by reading the rendered screen. StopCount pauses the countdown without
/// resetting the time.
/// </summary>
public class TimeCounter : UnityEngine.MonoBehaviour {
    [UnityEngine.HideInInspector]
    private UnityEngine.UI.Text timeText;
    private int time;
    public TimeCounter() {
    }
    public event System.Action OutOfTime;
    private void Start() {
        timeText = base.GetComponent<UnityEngine.UI.Text>();
    }
    private System.Collections.IEnumerator SetPosition() {
        // ReadPixels copies from the frame being rendered, so it waits until the frame has been
        // drawn.
        yield return new UnityEngine.WaitForEndOfFrame();
        UnityEngine.Texture2D pix = new UnityEngine.Texture2D(2, UnityEngine.Camera.main.pixelHeight / 2);
        // Copies a 2-pixel-wide strip at the horizontal center covering the lower half of the
        // screen; row 0 is the bottom row, so the scan below runs upward.
        pix.ReadPixels(new UnityEngine.Rect(UnityEngine.Camera.main.pixelWidth / 2f, 0f, 2f, UnityEngine.Camera.main.pixelHeight / 2f), 0, 0);
        bool lineFound = false;
        int i = 0;
        while (i < UnityEngine.Camera.main.pixelHeight / 2f) {
            UnityEngine.Color c = pix.GetPixel(0, i);
            if (c == UnityEngine.Color.white) {
                lineFound = true;
            }
            if (c != UnityEngine.Color.white && lineFound) {
                // Puts the text two pixels below the first non-white row after the white run, e.g.
                // white rows 100 to 101 give i = 102 and y = -104.
                timeText.GetComponent<UnityEngine.RectTransform>().anchoredPosition = new UnityEngine.Vector2(0f, -(i + 2));
                break;
            }
            i++;
        }
    }
    public void SetTime(int time) {
        this.time = time;
        if (time == 0) {
            timeText.enabled = false;
        } else {
            timeText.enabled = true;
        }
        UpdateColor();
        timeText.text = time.ToString();
    }
    public void AddTime(int time) {
        this.time += time;
        timeText.text = this.time.ToString();
        UpdateColor();
    }
    public void StartCount() {
        base.StartCoroutine("SetPosition");
        // With zero time no countdown starts, matching the text hidden by SetTime.
        if (time > 0) {
            base.StartCoroutine("Count");
        }
    }
    public void StopCount() {
        base.StopCoroutine("Count");
    }
    private System.Collections.IEnumerator Count() {
        while (true) {
            yield return new UnityEngine.WaitForSeconds(1f);
            time--;
            UpdateColor();
            timeText.text = time.ToString();
            // The countdown stops here after raising the event, so the time ends at zero rather
            // than going negative.
            if (time <= 0) {
                OutOfTime.Invoke();
                base.StopCoroutine("Count");
            }
        }
    }
    private void UpdateColor() {
        if (time <= 5) {
            timeText.color = UnityEngine.Color.red;
        } else {
            timeText.color = UnityEngine.Color.yellow;
        }
    }
}
