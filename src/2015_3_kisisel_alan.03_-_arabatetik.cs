/*
 * Shows pickup and hides pickup1 at start; any collider entering this trigger swaps them, and
 * nothing swaps them back.
 */
using UnityEngine;

public class ArabaSilTrigger : MonoBehaviour {
	
	public GameObject pickup;
    public GameObject pickup1;
    // Use this for initialization
    void Start () {
		pickup.SetActive(true);
        pickup1.SetActive(false);
    }
	
	public void OnTriggerEnter () {
        pickup.SetActive(false);
        pickup1.SetActive(true);
    }
}
