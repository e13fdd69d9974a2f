using UnityEngine;

/// <summary>
/// Counts CountDown down from its inspector value. Below 32.5 it hides eskiel; at zero it shows
/// yeniel and Controls. Example: starting at 40, eskiel hides after 7.5 seconds and the rest appear
/// after 40.
/// </summary>
public class OrmanBaslangic : MonoBehaviour {

    public float CountDown;
    public GameObject Controls;
    public GameObject eskiel;
    public GameObject yeniel;
    // Use this for initialization
    void Start () {
        Controls.SetActive(false);
        yeniel.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {

        CountDown -= Time.deltaTime;

        if (CountDown <= 32.5)
        {
            eskiel.SetActive(false);
        }

        if (CountDown <=0)
        {
            yeniel.SetActive(true);
            Controls.SetActive(true);
            // Removes only this component, which stops Update; the GameObject stays.
            Destroy(this);
        }
    }
}
