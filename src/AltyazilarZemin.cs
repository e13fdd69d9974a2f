using UnityEngine;

/// <summary>
/// The subtitle background; opens the computer note on it.
/// </summary>
public class AltyazilarZemin : MonoBehaviour {

	public GameObject BilgisayarNotu;

	public void BilgisayarNotuAc()
	{
		BilgisayarNotu.SetActive(true);
	}
}
