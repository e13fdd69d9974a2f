using UnityEngine;

/// <summary>
/// Runs a timed cutscene when a collider enters the trigger. Entry shows a note, switches from
/// camera1 to camera2, shrinks the "Move" and "Look" objects to zero scale and swaps Kol for Kol2.
/// Update then counts time: Compt1 and Compt2 turn on at AnimTime1 and AnimTime2, and at
/// TotalAnimTime the view and controls are restored and the BoxCollider is disabled so the trigger
/// cannot fire again.
/// </summary>
public class BilgisayarTetikler : MonoBehaviour {

	public Camera camera1;
	public Camera camera2;
	public GameObject Kol;
	public GameObject Kol2;
	public GameObject Compt1;
	public GameObject Compt2;
	public float TotalAnimTime;
    public float AnimTime1;
    public float AnimTime2;
    public float Timer;

	public bool Enter;

	public AltyazilarZemin AltyaziZemin;
    // Use this for initialization
    void Start () {
	Kol2.SetActive(false);
	}

    public void OnTriggerEnter()
    {
        AltyaziZemin.BilgisayarNotuAc();
        camera1.enabled = false;
        camera2.enabled = true;
        // Zero scale hides these objects without deactivating them, so GameObject.Find can still
        // locate them on restore.
        GameObject.Find("Move").transform.localScale = new Vector3(0, 0, 0);
        GameObject.Find("Look").transform.localScale = new Vector3(0, 0, 0);
        Kol.SetActive(false);
        Kol2.SetActive(true);
        Enter = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Enter is never cleared, so once Timer reaches TotalAnimTime the restore block runs again
        // on every later frame.
        if (Enter == true)
        {
            Timer += Time.deltaTime;

            if (Timer >= TotalAnimTime)
            {
                Kol2.SetActive(false);
                camera2.enabled = false;
                GameObject.Find("Move").transform.localScale = new Vector3(1, 1, 1);
                GameObject.Find("Look").transform.localScale = new Vector3(1, 1, 1);
                camera1.enabled = true;
                Kol.SetActive(true);
                gameObject.GetComponent<BoxCollider>().enabled = false;
            }
            // These checks are independent of the restore check, so with AnimTime1 = 2 and
            // TotalAnimTime = 5, Compt1 appears at 2 seconds and stays on after the restore.
            if (Timer >= AnimTime1)
            {
                Compt1.SetActive(true);
            }
            if (Timer >= AnimTime2)
            {
                Compt2.SetActive(true);
            }
        }
    }


}
