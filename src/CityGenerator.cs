using UnityEngine;

/// <summary>
/// Holds the part of the survival city the runner is in.
/// </summary>
public class CityGenerator : MonoBehaviour {
	public GameObject currentCityPart;
}
