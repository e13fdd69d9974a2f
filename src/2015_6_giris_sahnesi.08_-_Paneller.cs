using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds a random ordering of the numbers 0 to maxNumbers - 1 in finishedList at start and logs
/// each pick.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {

	List<int> uniqueNumbers;
	List<int> finishedList;
	int maxNumbers=3;
	
	void Start () {
		uniqueNumbers = new List<int>();
		finishedList = new List<int> ();
		
		GenerateRandomList ();
		
		
	}
	public void GenerateRandomList()
	{
		for (int i = 0; i < maxNumbers; i++) {
			uniqueNumbers.Add(i);
		}
		
		for (int j = 0; j < maxNumbers; j++) {
			// The integer Random.Range excludes its upper bound, so any remaining entry can be
			// picked. Example: from {0, 1, 2}, index 1 picks 1 and leaves {0, 2}.
			int picked  = uniqueNumbers[Random.Range(0, uniqueNumbers.Count)];
			finishedList.Add(picked);
			uniqueNumbers.Remove(picked);
			Debug.Log(picked);
		}


	}
	

}
