using UnityEngine;

public class SetQuality : MonoBehaviour {

	/// <summary>
	/// The arguments are indices into the project's quality levels, with 0 the first.
	/// </summary>
	public void SetLow()
    {
        QualitySettings.SetQualityLevel(0);
    }
    public void SetMedium()
    {
        QualitySettings.SetQualityLevel(3);
    }
    public void SetHigh()
    {
        QualitySettings.SetQualityLevel(5);
    }




}
