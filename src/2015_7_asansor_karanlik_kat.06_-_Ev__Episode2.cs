using UnityEngine;
 public class DoorOpenTrigger : MonoBehaviour {
	public Animator anim;

	void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {

		// Any left click enables the animator, which starts the door animation.
		if (Input.GetKeyDown (KeyCode.Mouse0)) 
		{
			Debug.Log("asdas");
		anim.enabled=true;
		
		}
	}
}
