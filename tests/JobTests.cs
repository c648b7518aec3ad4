/*
 * Checks the game's scripts through the stub engine in quarter-second frames: pixel colour
 * rounding, that Init keeps one Tweener, tweens that hold through a delay and reach their targets,
 * and Stop freezing a move. It also checks a counter label's number, colour and visibility, that
 * it runs out only once, and its placement under a white screen row.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class: the engine, like Unity's, is static, so these run one after another.
public class JobTests {
    private static void Play(int frames) {
        for (int i = 0; i < frames; i++) {
            MonoBehaviour.PlayFrame(0.25f);
        }
    }

    /// <summary>
    /// Builds a counter with a RectTransform and Text beside it on a fresh 8 by 8 screen, then
    /// plays one frame so Start runs on the new behaviours.
    /// </summary>
    private static TimeCounter Label() {
        Camera.main = new Camera(8, 8);
        GameObject label = new GameObject();
        label.AddComponent<RectTransform>();
        label.AddComponent<Text>();
        TimeCounter counter = label.AddComponent<TimeCounter>();
        Play(1);
        return counter;
    }

    [Fact]
    public void RoundedPixelColorRoundsEachChannelAndIsOpaque() {
        // Example: 0.7 and 0.6 round to 1, 0.2 to 0, and alpha 0.3 comes back as 1.
        Assert.Equal(new Color(1f, 0f, 1f, 1f), RealColor.GetRoundedPixelColor(new Color(0.7f, 0.2f, 0.6f, 0.3f)));
    }

    [Fact]
    public void InitMakesOneTweenerObject() {
        Tweener.Init();
        Tweener first = Tweener.Instance;
        Tweener.Init();
        Assert.Same(first, Tweener.Instance);
        Assert.Equal("Tweener", first.gameObject.name);
    }

    [Fact]
    public void TweensWaitTheirDelayThenChangeOverTimeToTheTarget() {
        Tweener.Init();
        GameObject box = new GameObject();
        box.AddComponent<Renderer>();
        SpriteRenderer sprite = new GameObject().AddComponent<SpriteRenderer>();
        Vector3 one = new Vector3(1f, 1f, 1f), target = new Vector3(2f, 4f, 6f);
        box.transform.position = one;
        Tweener.MoveTo(box, target, 1f, 0.5f);
        Tweener.ScaleTo(box, target, 1f, 0.5f);
        Tweener.RotateTo(box, target, 1f, 0.5f);
        Tweener.FadeTo(box, 0.5f, 1f, 0.5f);
        Tweener.SpriteColorTo(sprite, Color.red, 1f, 0.5f);
        (Vector3, Vector3, Vector3, float, Color) State() => (box.transform.position, box.transform.localScale,
            box.transform.localEulerAngles, box.renderer.material.color.a, sprite.color);
        Play(1);
        // One frame is 0.25 s, inside the 0.5 s delay, so nothing has changed yet.
        Assert.Equal((one, one, new Vector3(0f, 0f, 0f), 1f, Color.white), State());
        Play(2);
        Vector3 half = new Vector3(1f, 2f, 3f);
        // After three frames each tween is expected halfway: (1,1,1) to (2,4,6) gives
        // (1.5,2.5,3.5), rotation from zero gives (1,2,3), alpha 1 to 0.5 gives 0.75, and white to
        // red gives (1,0.5,0.5,1); scale is expected on Slerp's curve.
        Assert.Equal((new Vector3(1.5f, 2.5f, 3.5f), Vector3.Slerp(one, target, 0.5f), half, 0.75f, new Color(1f, 0.5f, 0.5f, 1f)), State());
        Play(3);
        Assert.Equal((target, target, target, 0.5f, Color.red), State());
    }

    [Fact]
    public void StopHaltsRunningTweensWhereTheyAre() {
        Tweener.Init();
        GameObject box = new GameObject();
        Tweener.MoveTo(box, new Vector3(4f, 0f, 0f), 1f);
        Play(2);
        Tweener.Stop();
        Play(4);
        // Two frames are half of the one-second move to x 4, and four more frames after Stop leave
        // it at x 2.
        Assert.Equal(new Vector3(2f, 0f, 0f), box.transform.position);
    }

    [Fact]
    public void SetAndAddTimeShowTheNumberYellowAboveFiveAndRedBelow() {
        TimeCounter counter = Label();
        Text text = counter.GetComponent<Text>();
        counter.SetTime(6);
        Assert.Equal(("6", Color.yellow, true), (text.text, text.color, text.enabled));
        counter.AddTime(-1);
        Assert.Equal(("5", Color.red, true), (text.text, text.color, text.enabled));
        counter.SetTime(0);
        Assert.False(text.enabled);
    }

    [Fact]
    public void CountGoesDownEachSecondRunsOutOnceAndStops() {
        TimeCounter counter = Label();
        Text text = counter.GetComponent<Text>();
        int outs = 0;
        counter.OutOfTime += () => outs++;
        counter.SetTime(2);
        counter.StartCount();
        Play(4);
        Assert.Equal("1", text.text);
        Play(12);
        // Twelve more frames, three seconds, run the count to zero and raise OutOfTime only once.
        Assert.Equal(("0", 1), (text.text, outs));
        counter.SetTime(3);
        counter.StartCount();
        Play(4);
        counter.StopCount();
        Play(8);
        // Counting from 3 for one second gives 2, and after StopCount two more seconds change
        // nothing.
        Assert.Equal("2", text.text);
        counter.SetTime(0);
        counter.StartCount();
        Play(8);
        // Starting at zero neither counts nor raises OutOfTime a second time.
        Assert.Equal(("0", 1), (text.text, outs));
    }

    [Fact]
    public void StartCountPlacesTheTextUnderTheWhiteLine() {
        TimeCounter counter = Label();
        for (int x = 0; x < 8; x++) {
            Camera.main.screen.SetPixel(x, 2, Color.white);
        }
        counter.StartCount();
        Play(1);
        Assert.Equal(new Vector2(0f, -5f), counter.GetComponent<RectTransform>().anchoredPosition);
    }
}
