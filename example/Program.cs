// The host's part for one play of the wife's struggle (KarimizOlum) and the end of the story
// (TasvirScript) that it loads: it builds each scene as Unity would load it and runs its frames.
// Usage: dotnet run --project example -- [taps, default 10]
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loading 11-CennetTasviri clears Engine.scene, but the references held here still work, so the
/// struggle's Animators can be read after its scene has gone.
/// </summary>
static class Program {
    const float FrameTime = 1 / 30f;

    static void Main(string[] args) {
        // int.Parse throws on an argument that is not a number. A count of zero or less means no
        // taps at all.
        int taps = args.Length > 0 ? int.Parse(args[0]) : 10;
        // Application.loadedLevel starts at 0, so the loop below begins in 0-MainMenu. It ends
        // only when a script loads index 1.
        Engine.levels = new[] { "0-MainMenu", "11-CennetTasviri" };

        KarimizOlum struggle = new GameObject("KarimizOlum").AddComponent<KarimizOlum>();
        struggle.BogusmaItem = new GameObject("Bogusma");
        struggle.OlmeItem = new GameObject("Olme");
        struggle.KurtulmaItem = new GameObject("Kurtulma");
        struggle.BogusmaAnim = struggle.BogusmaItem.AddComponent<Animator>();
        struggle.OlmeAnim = struggle.OlmeItem.AddComponent<Animator>();
        struggle.KurtulmaAnim = struggle.KurtulmaItem.AddComponent<Animator>();
        // At the start only the struggle's Bogusma Animator is enabled. The line printed after the
        // loop reports which of the other two became enabled.
        struggle.OlmeAnim.enabled = struggle.KurtulmaAnim.enabled = false;
        struggle.KurtulmaAnim.runtimeAnimatorController = new RuntimeAnimatorController {
            animationClips = new[] { new AnimationClip { length = 4f } } };
        struggle.Martha = new GameObject("Martha");

        // Integer division puts the tap at (960, 540) for the stub's 1920×1080 screen.
        Vector2 centre = new Vector2(Screen.width / 2, Screen.height / 2);
        for (int frame = 0; Application.loadedLevelName != "11-CennetTasviri"; frame++) {
            // Because && short-circuits, taps-- runs only once the grace has passed. The count is
            // then spent one tap per frame, on consecutive frames.
            bool tap = frame > 1.1f / FrameTime && taps-- > 0;
            Engine.Frame(FrameTime, tap ? centre : (Vector2?)null);
        }
        Console.WriteLine("clip played: " + (struggle.KurtulmaAnim.enabled ? "rescue (Kurtulma)" : struggle.OlmeAnim.enabled ? "death (Olme)" : "none"));
        Console.WriteLine("scene loaded: " + Application.loadedLevelName);

        // These objects are built after the load, so they go into the emptied scene list.
        TasvirScript story = new GameObject("TasvirScript").AddComponent<TasvirScript>();
        story.Canvas = new GameObject("Canvas");
        story.Canvas.SetActive(false);
        story.Video = new GameObject("Video");
        Text back = new GameObject("BackToMainMenuButtonText").AddComponent<Text>();
        Text replay = new GameObject("ReplayButtonText").AddComponent<Text>();
        // Runs about 2012 frames, enough to pass the point (between 66.9 and 67.1 s in
        // EndOfStoryMenu) where the button texts are set.
        for (float t = 0; t < 67.05f; t += FrameTime) Engine.Frame(FrameTime);
        Console.WriteLine("buttons: \"" + back.text + "\", \"" + replay.text + "\"");
    }
}
