using System.Collections;
using UnityEngine;

/// <summary>
/// Tap-fast struggle: the player must reach exactly 10 taps within timeLeft seconds to trigger the
/// rescue clip; otherwise the death clip plays.
/// </summary>
public class KarimizOlum : MonoBehaviour
{

    public Animator BogusmaAnim;
    public Animator OlmeAnim;
    public Animator KurtulmaAnim;
    public GameObject BogusmaItem;
    public GameObject OlmeItem;
    public GameObject KurtulmaItem;
    public GameObject Martha;


    private bool Trigger;
    private bool Die;
    private int Counter;

    private float timeLeft = 5f;

    // control buttons
    public GUIStyle ButtonGuiStyle = new GUIStyle();
    private GUIStyle LabelGuiStyle = new GUIStyle();

    // Use this for initialization
    void Start()
    {
        Martha.SetActive(false);

        BogusmaItem.SetActive(false);
        OlmeItem.SetActive(false);
        KurtulmaItem.SetActive(false);

        // Font sizes scale with screen height, e.g. 1080 px gives 72 and 83 via integer division.
        ButtonGuiStyle.fontSize = Screen.height/15;
        LabelGuiStyle.fontSize = Screen.height / 13;
        LabelGuiStyle.normal.textColor = Color.white;
        LabelGuiStyle.alignment = TextAnchor.MiddleCenter;

        BogusmaItem.SetActive(true);
        BogusmaAnim.enabled = true;

        // Taps only start counting one second after the scene begins, when EnableTapsAfterGrace sets
        // Trigger.
        StartCoroutine(EnableTapsAfterGrace());
    }

    void OnGUI()
    {

        if (this.Trigger == true)
        {
            // The rectangle is wider than the screen and runs from a fifth of its height down past its
            // bottom, so a tap anywhere below the top fifth counts.
            if (GUI.Button(new Rect(Screen.width / 2 - Screen.width / 1.6f, Screen.height - Screen.height / 1.25f, Screen.width / 0.8f, Screen.height / 0.8f), string.Empty, ButtonGuiStyle))
            {
                Counter = Counter + 1;

                Debug.Log(Counter);
            }
        }
        if (Die == true)
        {

            StartCoroutine(LoadAfterDeath());
        }
    }


    // Update is called once per frame
    void Update()
    {
        if (this.Trigger == true)
        {
            timeLeft -= Time.deltaTime;

            // Success needs Counter to equal 10 exactly; Trigger is cleared here, so no further
            // taps are counted after the tenth.
            if (Counter == 10 && timeLeft > 0)
            {
                BogusmaItem.SetActive(false);
                BogusmaAnim.enabled = false;

                KurtulmaItem.SetActive(true);
                KurtulmaAnim.enabled = true;

                KurtulmaItem.SetActive(true);
                KurtulmaAnim.enabled = true;

                StartCoroutine(KurtulmaAnimDelay());



                // Clearing Trigger stops the countdown and the button, so this branch runs only
                // once.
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

        // OnGUI starts a new LoadAfterDeath on every GUI event while Die is true, so several loads of
        // the same scene can queue.
        yield return new WaitForSeconds(14f);

        if (Die == true)
        {
            Application.LoadLevel("11-CennetTasviri");
        }
    }
    /// <summary>
    /// One-second grace period before tapping is accepted.
    /// </summary>
    IEnumerator EnableTapsAfterGrace()
    {

        yield return new WaitForSeconds(1f);

        this.Trigger = true;
    }

    IEnumerator LoadAfterRescue()
    {

        yield return new WaitForSeconds(9.3f);

        Application.LoadLevel("11-CennetTasviri");
    }
}
