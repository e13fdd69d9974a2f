using UnityEngine;

/// <summary>
/// Switches the view from camera1 to camera2 whenever a collider enters this trigger.
/// </summary>
public class CameraChangeTrigger : MonoBehaviour {


	public Camera camera1;
	public Camera camera2;
	
	public void OnTriggerEnter () {
		camera1.enabled = false;
		camera2.enabled = true;
	
	
	}
}
