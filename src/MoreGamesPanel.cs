using UnityEngine;

/// <summary>
/// Toggles Panel on and off on each ChangePanelStatus call, starting hidden.
/// </summary>
public class MoreGamesPanel : MonoBehaviour {

	public GameObject Panel;
	private bool Open;

	void Start () {
		Panel.SetActive (false);
		Open = false;
	}
	public void ChangePanelStatus()
	{
		if (Open == false) {
			Panel.SetActive (true);
			Open = true;
		} else {
			Panel.SetActive (false);
			Open = false;
		}
	}
}
