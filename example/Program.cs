/*
 * Runs the game's scripts on the stub engine as a console demo. It prints two rounded pixel
 * colours, then drives five tweens on a box and a sprite and prints their state every half second.
 * Next it retargets a move and stops it halfway, and finally builds a countdown label under a
 * white screen row and prints its text, colour and visibility each second.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Plays the host's part, Unity's player and the game's scene, with plain blank objects.
void Play(int frames) {
    // Each frame is a quarter second, so two frames make half a second and four make one.
    for (int i = 0; i < frames; i++) MonoBehaviour.PlayFrame(0.25f);
}
Console.WriteLine($"Rounded: {RealColor.GetRoundedPixelColor(new Color(0.8f, 0.3f, 0.6f, 0.2f))}, {RealColor.GetRoundedPixelColor(new Color(0.1f, 0.9f, 0.4f, 1f))}");

Tweener.Init();
GameObject box = new GameObject();
box.AddComponent<Renderer>();
SpriteRenderer sprite = new GameObject().AddComponent<SpriteRenderer>();
box.transform.position = new Vector3(2f, 0f, 0f);
Tweener.MoveTo(box, new Vector3(0f, 2f, 0f), 1f);
Tweener.ScaleTo(box, new Vector3(2f, 2f, 2f), 1f, 0.5f);
Tweener.RotateTo(box, new Vector3(0f, 0f, 90f), 1f);
Tweener.FadeTo(box, 0.5f, 1f);
Tweener.SpriteColorTo(sprite, Color.red, 1f);
for (int i = 0; i < 4; i++) {
    Console.WriteLine($"{i * 0.5f}s: position {box.transform.position}, scale {box.transform.localScale}, rotation {box.transform.localEulerAngles}, alpha {box.renderer.material.color.a}, sprite {sprite.color}");
    Play(2);
}
Tweener.MoveTo(box, new Vector3(0f, 0f, 0f), 1f);
Play(2);
Tweener.Stop();
Play(4);
Console.WriteLine($"Stopped halfway: position {box.transform.position}");

Camera.main = new Camera(40, 30);
for (int x = 0; x < 40; x++) Camera.main.screen.SetPixel(x, 6, Color.white);
GameObject label = new GameObject();
label.AddComponent<RectTransform>();
Text text = label.AddComponent<Text>();
TimeCounter counter = label.AddComponent<TimeCounter>();
// Runs Start on the label's new behaviours before the counter is used.
Play(1);
counter.OutOfTime += () => Console.WriteLine("Out of time!");
counter.SetTime(5);
counter.AddTime(2);
counter.StartCount();
for (int second = 0; second <= 7; second++) {
    Console.WriteLine($"{second}s: text {text.text}, colour {text.color}, shown {text.enabled}");
    Play(4);
}
Console.WriteLine($"Label placed at {label.GetComponent<RectTransform>().anchoredPosition}");
