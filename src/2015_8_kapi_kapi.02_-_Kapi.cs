using UnityEngine;

/// <summary>
/// Rotates a door open once ChangeDoorState is called, playing the AudioSource on that first call.
/// </summary>
public class DoorScript : MonoBehaviour {

    public bool open;
    public float DoorOpenAngle = 90.0f;
	public float DoorCloseAngle;
    public float smooth = 2.0f;
	public bool once=true;



   void Start () {

    }

    public void ChangeDoorState()
    {

        // Only the first call plays the sound, because open then stays true.
        if (open == false)
        {
            open = true;
            AudioSource aud = GetComponent<AudioSource>();
            aud.Play();
        }

    }

    void Update()
    {

        if (open == true && once==true)
        {
			Quaternion target = Quaternion.Euler (270, DoorOpenAngle, 0);

            // Each frame covers a fraction smooth * deltaTime of the remaining rotation, so the
            // door eases in. Example: smooth 2 at 0.02 s per frame moves 4% of the remaining
            // angle.
            transform.localRotation = Quaternion.Slerp(transform.localRotation, target, smooth * Time.deltaTime);


			// once turns false only when the rotation equals Euler(270, 90, 0).
			if (transform.localRotation==Quaternion.Euler (270, 90, 0)) 
			{
				once=false;
			}
		}
    }
}
