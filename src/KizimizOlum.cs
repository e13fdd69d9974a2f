using System.Collections;
using UnityEngine;

/// <summary>
/// Runs a tap challenge. Start hides player and shows the struggle item and animation. While
/// Trigger is set, OnGUI counts taps on an invisible button and Update drains a five-second timer.
/// Reaching exactly 10 taps while time remains plays the rescue animation and loads
/// "11-CennetTasviri" after 14 seconds. If time runs out below 10 taps, the death animation plays
/// and Die makes OnGUI start LoadAfterDeath, which loads the same scene after 11 seconds.
/// </summary>
public class KizimizOlum : MonoBehaviour
{

    public Animator BogusmaAnim;
    public Animator OlmeAnim;
    public Animator KurtulmaAnim;
    public GameObject BogusmaItem;
    public GameObject OlmeItem;
    public GameObject KurtulmaItem;
    public GameObject player;
    public AudioSource audio;
    
    private bool Trigger;
    private bool Die;
    private int Counter;

    private float timeLeft = 5f;

    // control buttons
    public GUIStyle ButtonGuiStyle = new GUIStyle();
    private GUIStyle LabelGuiStyle = new GUIStyle();


    void Start()
    {
        BogusmaItem.SetActive(false);
        OlmeItem.SetActive(false);
        KurtulmaItem.SetActive(false);

        // Integer division: a 1080-pixel-high screen gives font size 72 here and 83 below.
        ButtonGuiStyle.fontSize = Screen.height / 15;
        LabelGuiStyle.fontSize = Screen.height / 13;
        LabelGuiStyle.normal.textColor = Color.white;
        LabelGuiStyle.alignment = TextAnchor.MiddleCenter;

        audio.enabled = true;

        // Taps count from the first GUI event, with no grace delay.
        this.Trigger = true;
        BogusmaItem.SetActive(true);
        BogusmaAnim.enabled = true;

        player.SetActive(false);
    }

    void OnGUI()
    {

        if (this.Trigger == true)
        {
            // The rectangle starts at x = -w/8, y = h/5 and measures 1.25w by 1.25h. On 1920x1080
            // that is (-240, 216, 2400, 1350), so a tap anywhere below the top fifth counts.
            if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 1.6f, Screen.height - Screen.height / 1.25f, Screen.width / 0.8f, Screen.height / 0.8f), string.Empty, ButtonGuiStyle))
            {
                Counter = Counter + 1;

                Debug.Log(Counter);
            }
        }
        if (Die == true)
        {

            // Runs on every GUI event while Die is true, so many LoadAfterDeath coroutines are started;
            // each loads the same scene after 11 seconds.
            StartCoroutine(LoadAfterDeath());
        }
    }


    // Update is called once per frame
    void Update()
    {
        if (this.Trigger == true)
        {
            // Counts down only while Trigger is set, so the timer freezes once either outcome
            // clears it.
            timeLeft -= Time.deltaTime;

            // Counter must equal 10 exactly while timeLeft is still positive.
            if (Counter == 10 && timeLeft > 0)
            {
                BogusmaItem.SetActive(false);
                BogusmaAnim.enabled = false;

                KurtulmaItem.SetActive(true);
                KurtulmaAnim.enabled = true;

                KurtulmaItem.SetActive(true);
                KurtulmaAnim.enabled = true;

                // Started before Trigger is cleared on the next step, so KurtulmaAnimDelay sees
                // Trigger still true.
                StartCoroutine(KurtulmaAnimDelay());

                this.Trigger = false;

                StartCoroutine(LoadAfterRescue());


            }
            else if (Counter < 10 && timeLeft < 0)
            {
                BogusmaAnim.enabled = false;
                BogusmaItem.SetActive(false);

                OlmeItem.SetActive(true);
                OlmeAnim.enabled = true;

                

                this.Trigger = false;
                Die = true;
            }
        }

    }

    /// <summary>
    /// Runs up to its wait while Trigger is still true, so the rescue clip hides after its length.
    /// </summary>
    IEnumerator KurtulmaAnimDelay()
    {
        if (this.Trigger == true)
        {
            yield return new WaitForSeconds(KurtulmaAnim.runtimeAnimatorController.animationClips[0].length);

            KurtulmaItem.SetActive(false);
        }
    }

    IEnumerator LoadAfterDeath()
    {

        yield return new WaitForSeconds(11f);

        // Die stays true after it is set, so each queued coroutine passes this check.
        if (Die == true)
        {
            Application.LoadLevel("11-CennetTasviri");
        }
    }
    IEnumerator LoadAfterRescue()
    {

        yield return new WaitForSeconds(14f);


        Application.LoadLevel("11-CennetTasviri");
    }
}
