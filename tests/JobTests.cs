/*
 * Unit tests that build each scene's GameObjects by hand, drive them with Engine.Frame through the
 * Run and Tap helpers, and assert on activeSelf, enabled flags, scales, sounds and the loaded
 * level. Engine and Application keep static state, so parallel runs are turned off. The
 * constructor, which xUnit runs for each test, resets the level list and loads index 1. That load
 * clears the scene and all coroutines left by the previous test. Times in the asserts are elapsed
 * frame time, not wall-clock time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its scene as Unity would load it and runs it with Engine.Frame.
public class JobTests {
    /// <summary>
    /// At 30 frames per second, Run(1.1f) rounds 33.0 to 33 frames and Run(0.2f) gives 6.
    /// </summary>
    const float Dt = 1 / 30f;
    static readonly Vector2 Centre = new Vector2(Screen.width / 2, Screen.height / 2);

    public JobTests() {
        Engine.levels = new[] { "0-MainMenu", "10-Scene", "11-CennetTasviri" };
        // Loading also bumps Engine.loads, so routines still pending from an earlier test are
        // dropped.
        Application.LoadLevel(1);
    }

    static void Run(float seconds) {
        // Math.Round makes Run(0) run no frames, which DaughterStruggle relies on.
        for (int i = 0; i < Math.Round(seconds / Dt); i++) Engine.Frame(Dt);
    }

    static void Tap(int taps) {
        // Each tap is its own frame carrying a click, so n taps take n/30 seconds.
        for (int i = 0; i < taps; i++) Engine.Frame(Dt, Centre);
    }

    [Fact]
    public void CarSwapTrigger() {
        ArabaSilTrigger trigger = new GameObject("Trigger").AddComponent<ArabaSilTrigger>();
        trigger.pickup = new GameObject("Car");
        trigger.pickup1 = new GameObject("Car2");
        // The first frame runs Awake and Start. After it, only the first car is expected to be
        // active.
        Engine.Frame(Dt);
        Assert.True(trigger.pickup.activeSelf && !trigger.pickup1.activeSelf);
        // This stands in for a physics trigger. Engine.Call looks up a method with no parameters,
        // so only a parameterless OnTriggerEnter is reached.
        trigger.gameObject.SendMessage("OnTriggerEnter");
        Assert.True(!trigger.pickup.activeSelf && trigger.pickup1.activeSelf);
    }

    [Fact]
    public void ComputerCutscene() {
        GameObject room = new GameObject("Computer");
        BoxCollider collider = room.AddComponent<BoxCollider>();
        BilgisayarTetikler cutscene = room.AddComponent<BilgisayarTetikler>();
        cutscene.AltyaziZemin = new GameObject("AltyazilarZemin").AddComponent<AltyazilarZemin>();
        cutscene.AltyaziZemin.BilgisayarNotu = new GameObject("Note");
        cutscene.AltyaziZemin.BilgisayarNotu.SetActive(false);
        cutscene.camera1 = new GameObject("Camera1").AddComponent<Camera>();
        cutscene.camera2 = new GameObject("Camera2").AddComponent<Camera>();
        cutscene.camera2.enabled = false;
        cutscene.Kol = new GameObject("Kol");
        cutscene.Kol2 = new GameObject("Kol2");
        cutscene.Compt1 = new GameObject("Compt1");
        cutscene.Compt2 = new GameObject("Compt2");
        cutscene.Compt1.SetActive(false);
        cutscene.Compt2.SetActive(false);
        cutscene.AnimTime1 = 1;
        cutscene.AnimTime2 = 2;
        cutscene.TotalAnimTime = 3;
        // These two are never assigned to the script, yet their scales are checked, so only their
        // names tie them to the cutscene.
        Transform move = new GameObject("Move").transform, look = new GameObject("Look").transform;
        Engine.Frame(Dt);

        room.SendMessage("OnTriggerEnter");
        Assert.True(cutscene.AltyaziZemin.BilgisayarNotu.activeSelf);
        Assert.True(!cutscene.camera1.enabled && cutscene.camera2.enabled);
        Assert.Equal(new Vector3(0, 0, 0), move.localScale);
        Assert.Equal(new Vector3(0, 0, 0), look.localScale);
        Assert.True(!cutscene.Kol.activeSelf && cutscene.Kol2.activeSelf);
        // With AnimTime1 at 1 s, Compt1 must still be off at 0.9 s and on by 1.1 s.
        Run(0.9f);
        Assert.False(cutscene.Compt1.activeSelf);
        Run(0.2f);
        Assert.True(cutscene.Compt1.activeSelf && !cutscene.Compt2.activeSelf);
        // At 2.1 s Compt2 shows and the cutscene camera and collider are still on. At 3.1 s, past
        // TotalAnimTime, everything is restored and the collider is off.
        Run(1f);
        Assert.True(cutscene.Compt2.activeSelf && cutscene.camera2.enabled && collider.enabled);
        Run(1f);
        Assert.True(cutscene.camera1.enabled && !cutscene.camera2.enabled);
        Assert.True(cutscene.Kol.activeSelf && !cutscene.Kol2.activeSelf);
        Assert.Equal(new Vector3(1, 1, 1), move.localScale);
        Assert.Equal(new Vector3(1, 1, 1), look.localScale);
        Assert.False(collider.enabled);
    }

    [Fact]
    public void RandomPanelOrder() {
        HashSet<string> orders = new HashSet<string>();
        TextWriter console = Console.Out;
        // Each round builds the panels anew, runs one frame and captures the lines written by
        // Debug.Log, which the stub sends to the console.
        for (int i = 0; i < 20; i++) {
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            new GameObject("Panels").AddComponent<NewBehaviourScript>();
            Engine.Frame(Dt);
            Console.SetOut(console);
            string[] picked = log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[] { "0", "1", "2" }, picked.OrderBy(p => p));
            orders.Add(string.Join(",", picked));
            // Reloading empties the scene, so each round holds exactly one Panels object.
            Application.LoadLevel(1);
        }
        // This fails only if all 20 rounds print the same order.
        Assert.True(orders.Count > 1);
    }

    [Fact]
    public void CameraChangeTrigger() {
        CameraChangeTrigger trigger = new GameObject("Trigger").AddComponent<CameraChangeTrigger>();
        trigger.camera1 = new GameObject("Camera1").AddComponent<Camera>();
        trigger.camera2 = new GameObject("Camera2").AddComponent<Camera>();
        trigger.camera2.enabled = false;
        // No frame runs first, so the swap does not depend on Awake or Start.
        trigger.gameObject.SendMessage("OnTriggerEnter");
        Assert.True(!trigger.camera1.enabled && trigger.camera2.enabled);
    }

    [Fact]
    public void DoorAnimationOnClick() {
        DoorOpenTrigger trigger = new GameObject("Door").AddComponent<DoorOpenTrigger>();
        trigger.anim = trigger.gameObject.AddComponent<Animator>();
        trigger.anim.enabled = false;
        Engine.Frame(Dt);
        Assert.False(trigger.anim.enabled);
        // The stub counts any click as the key, so a click at the centre opens the door.
        Engine.Frame(Dt, Centre);
        Assert.True(trigger.anim.enabled);
    }

    [Fact]
    public void SwingingDoorSoundsOnceAndStopsAt90() {
        GameObject door = new GameObject("Door");
        AudioSource audio = door.AddComponent<AudioSource>();
        audio.clip = new AudioClip { length = 0.5f };
        DoorScript script = door.AddComponent<DoorScript>();
        door.transform.localRotation = Quaternion.Euler(270, 0, 0);
        script.ChangeDoorState();
        Assert.True(audio.isPlaying);
        Engine.Frame(Dt);
        Quaternion first = door.transform.localRotation;
        // After one frame the door is between closed and open, so the turn happens over several
        // frames rather than all at once.
        Assert.True(first != Quaternion.Euler(270, 0, 0) && first != Quaternion.Euler(270, 90, 0));
        Run(1f);
        Assert.False(audio.isPlaying);
        // A second call during the swing must not start the sound again; the 0.5 s clip ended
        // within the second of Run(1f).
        script.ChangeDoorState();
        Assert.False(audio.isPlaying);
        // Allows up to 600 frames (20 s) for the swing to finish and clear once.
        for (int i = 0; i < 600 && script.once; i++) Engine.Frame(Dt);
        Assert.False(script.once);
        Quaternion stopped = door.transform.localRotation;
        // == here means a dot product above 1 - 1e-6, so this tolerates float error.
        Assert.True(stopped == Quaternion.Euler(270, 90, 0));
        Engine.Frame(Dt);
        // Comparing w after one more frame shows the door no longer turns.
        Assert.Equal(stopped.w, door.transform.localRotation.w);
    }

    [Fact]
    public void FootstepsPlayEvery30thCall() {
        GameObject player = new GameObject("Player");
        AudioSource audio = player.AddComponent<AudioSource>();
        FootStepSound steps = player.AddComponent<FootStepSound>();
        steps.m_FootstepSounds = new[] { new AudioClip { length = 1 }, new AudioClip { length = 1 }, new AudioClip { length = 1 } };
        Engine.Frame(Dt);
        for (int round = 0; round < 2; round++) {
            AudioClip[] before = (AudioClip[])steps.m_FootstepSounds.Clone();
            // The first 29 calls in a round change nothing. The 30th plays a clip other than the
            // old first one and moves it to slot 0.
            for (int i = 0; i < 29; i++) steps.FootStepSound_();
            Assert.Equal(before, steps.m_FootstepSounds);
            Assert.Equal(round == 1, audio.isPlaying);
            steps.FootStepSound_();
            Assert.True(audio.isPlaying);
            Assert.NotSame(before[0], audio.clip);
            Assert.Same(audio.clip, steps.m_FootstepSounds[0]);
            // Three distinct clips mean the array is only reordered, never refilled with copies.
            Assert.Equal(3, steps.m_FootstepSounds.Distinct().Count());
        }
    }

    // The struggle's three clip objects, each with its Animator disabled, set on the script as a scene would.
    static GameObject[] Struggle(MonoBehaviour script) {
        // Each clip gets an Animator with one 2-second clip.
        string[] names = { "Bogusma", "Olme", "Kurtulma" };
        GameObject[] items = names.Select(n => new GameObject(n)).ToArray();
        for (int i = 0; i < 3; i++) {
            Animator anim = items[i].AddComponent<Animator>();
            anim.enabled = false;
            anim.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { new AnimationClip { length = 2 } } };
            // Reflection needs public fields named exactly BogusmaItem, BogusmaAnim and so on. A
            // missing field makes GetField return null and SetValue throw.
            script.GetType().GetField(names[i] + "Item").SetValue(script, items[i]);
            script.GetType().GetField(names[i] + "Anim").SetValue(script, anim);
        }
        return items;
    }

    static bool Shown(GameObject item) {
        return item.activeSelf && item.GetComponent<Animator>().enabled;
    }

    [Fact]
    public void WifeRescuedByTenTaps() {
        KarimizOlum struggle = new GameObject("Struggle").AddComponent<KarimizOlum>();
        GameObject[] items = Struggle(struggle);
        struggle.Martha = new GameObject("Martha");
        // The first frame hides Martha and starts the Bogusma clip.
        Engine.Frame(Dt);
        Assert.True(!struggle.Martha.activeSelf && Shown(items[0]));
        // About 1.13 s have passed before the ten taps, so they fall after the grace.
        Run(1.1f);
        Tap(10);
        Engine.Frame(Dt);
        Assert.True(!items[0].activeSelf && Shown(items[2]) && !Shown(items[1]));
        // The rescue clip stays active through 1.9 s and is hidden by 2.1 s, matching its 2-second
        // length.
        Run(1.9f);
        Assert.True(items[2].activeSelf);
        Run(0.2f);
        Assert.False(items[2].activeSelf);
        // The next scene loads between 9.2 and 9.4 s after the rescue clip starts.
        Run(7.1f);
        Assert.Equal("10-Scene", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal("11-CennetTasviri", Application.loadedLevelName);
    }

    [Fact]
    public void WifeDiesWhenTapsComeBeforeTheGraceOrTooFew() {
        KarimizOlum struggle = new GameObject("Struggle").AddComponent<KarimizOlum>();
        GameObject[] items = Struggle(struggle);
        struggle.Martha = new GameObject("Martha");
        // These ten taps land in the first third of a second, before the grace, and are not
        // counted. The nine taps after Run(1f) are too few, so the death clip plays.
        Tap(10);
        Run(1f);
        Tap(9);
        Run(4.5f);
        Assert.True(Shown(items[1]) && !items[0].activeSelf && !Shown(items[2]));
        Run(13.8f);
        Assert.Equal("10-Scene", Application.loadedLevelName);
        Run(0.3f);
        Assert.Equal("11-CennetTasviri", Application.loadedLevelName);
    }

    [Theory]
    [InlineData(10, 2, 14f)]
    [InlineData(9, 1, 11f)]
    public void DaughterStruggle(int taps, int clip, float loadsAfter) {
        KizimizOlum struggle = new GameObject("Struggle").AddComponent<KizimizOlum>();
        GameObject[] items = Struggle(struggle);
        struggle.player = new GameObject("Player");
        struggle.audio = struggle.gameObject.AddComponent<AudioSource>();
        struggle.audio.enabled = false;
        Tap(taps);
        // Right after the taps the player is hidden and the audio source is enabled, before any
        // outcome clip shows.
        Assert.True(!struggle.player.activeSelf && struggle.audio.enabled);
        // Run(0) runs no frames: the rescue shows at once, while the death clip needs 4.8 s.
        Run(clip == 2 ? 0 : 4.8f);
        Engine.Frame(Dt);
        Assert.True(Shown(items[clip]) && !Shown(items[3 - clip]) && !items[0].activeSelf);
        // The load must land between loadsAfter - 0.2 and loadsAfter + 0.1 seconds after the
        // outcome shows.
        Run(loadsAfter - 0.2f);
        Assert.Equal("10-Scene", Application.loadedLevelName);
        Run(0.3f);
        Assert.Equal("11-CennetTasviri", Application.loadedLevelName);
    }

    [Fact]
    public void MenuPanelTakesClicksOnlyWhenOpen() {
        GameObject panel = new GameObject("Panel");
        RectTransform rect = panel.AddComponent<RectTransform>();
        // The first frame must reset both offsets to zero.
        rect.offsetMin = rect.offsetMax = new Vector2(5, 5);
        Animator animator = panel.AddComponent<Animator>();
        CanvasGroup group = panel.AddComponent<CanvasGroup>();
        Menu menu = panel.AddComponent<Menu>();
        Engine.Frame(Dt);
        Assert.Equal(new Vector2(0, 0), rect.offsetMin);
        Assert.Equal(new Vector2(0, 0), rect.offsetMax);
        menu.IsOpen = true;
        // The IsOpen setter writes the Animator bool, and the getter reads it back.
        Assert.True(animator.GetBool("IsOpen") && menu.IsOpen);
        foreach (string state in new[] { "MainMenuOpen", "BolumlerMenuOpen", "StoryAboutUsOpen", "ExitMenuOpen", "MainMenuClosed", "Opening" }) {
            animator.Play(state);
            Engine.Frame(Dt);
            // Only states ending in Open may take clicks. "Opening" does not end with "Open", so
            // it counts as closed.
            bool open = state.EndsWith("Open");
            Assert.True(group.blocksRaycasts == open && group.interactable == open, state);
        }
    }

    [Fact]
    public void MoreGamesPanelToggles() {
        MoreGamesPanel more = new GameObject("MoreGames").AddComponent<MoreGamesPanel>();
        more.Panel = new GameObject("Panel");
        // The first frame hides the panel, and each call after that flips it.
        Engine.Frame(Dt);
        Assert.False(more.Panel.activeSelf);
        more.ChangePanelStatus();
        Assert.True(more.Panel.activeSelf);
        more.ChangePanelStatus();
        Assert.False(more.Panel.activeSelf);
    }

    [Fact]
    public void ForestIntro() {
        OrmanBaslangic intro = new GameObject("Intro").AddComponent<OrmanBaslangic>();
        // Controls are still hidden at about 33.8 s and shown by 34.1 s, after the 34-second
        // countdown.
        intro.CountDown = 34;
        intro.Controls = new GameObject("Controls");
        intro.eskiel = new GameObject("OldHand");
        intro.yeniel = new GameObject("NewHand");
        Engine.Frame(Dt);
        Assert.True(!intro.Controls.activeSelf && !intro.yeniel.activeSelf && intro.eskiel.activeSelf);
        Run(1.6f);
        Assert.False(intro.eskiel.activeSelf);
        Run(32.2f);
        Assert.False(intro.Controls.activeSelf);
        Run(0.3f);
        Assert.True(intro.Controls.activeSelf && intro.yeniel.activeSelf);
        // The script removes itself once done; the stub's Destroy takes it out of the component
        // list at once.
        Assert.Null(intro.gameObject.GetComponent<OrmanBaslangic>());
        intro.Controls.SetActive(false);
        // Since the script is gone, nothing turns Controls back on.
        Engine.Frame(Dt);
        Assert.False(intro.Controls.activeSelf);
    }

    [Fact]
    public void RestartLoadsTheSceneAgain() {
        RestartMap restart = new GameObject("Restart").AddComponent<RestartMap>();
        // Restart reloads 10-Scene, the level already loaded, and the load empties the scene list,
        // so Find returns null.
        restart.Restart();
        Assert.Equal("10-Scene", Application.loadedLevelName);
        Assert.Null(GameObject.Find("Restart"));
    }

    [Fact]
    public void SceneLoadByName() {
        new GameObject("Loader").AddComponent<SceneManager>().SceneLoad("11-CennetTasviri");
        Assert.Equal("11-CennetTasviri", Application.loadedLevelName);
    }

    [Fact]
    public void GraphicsQuality() {
        SetQuality quality = new GameObject("Quality").AddComponent<SetQuality>();
        quality.SetLow();
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        quality.SetMedium();
        // SetLow, SetMedium and SetHigh map to quality indices 0, 3 and 5.
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        quality.SetHigh();
        Assert.Equal(5, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void EndOfStoryMenu() {
        TasvirScript story = new GameObject("TasvirScript").AddComponent<TasvirScript>();
        story.Canvas = new GameObject("Canvas");
        story.Canvas.SetActive(false);
        story.Video = new GameObject("Video");
        Text back = new GameObject("BackToMainMenuButtonText").AddComponent<Text>();
        Text replay = new GameObject("ReplayButtonText").AddComponent<Text>();
        // Run(66.9f) is 2007 frames. The canvas replaces the video between 66.9 and 67.1 s, and
        // the texts stay null until then.
        Run(66.9f);
        Assert.True(!story.Canvas.activeSelf && story.Video.activeSelf && back.text == null);
        Run(0.2f);
        Assert.True(story.Canvas.activeSelf && !story.Video.activeSelf);
        Assert.Equal("Back to Main Menu", back.text);
        Assert.Equal("Replay", replay.text);
        // The story object can still be called after this load empties the scene list.
        Application.LoadLevel(2);
        story.ReplayScene();
        Assert.Equal("11-CennetTasviri", Application.loadedLevelName);
        story.OpenMainMenu();
        Assert.Equal("0-MainMenu", Application.loadedLevelName);
    }
}
