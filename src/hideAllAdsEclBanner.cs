using UnityEngine;

/// <summary>
/// Hides every ad except the banner when this object's scene starts.
/// </summary>
public class HideAllAdsEclBanner : MonoBehaviour {

	// Use this for initialization
	void Start () {
        AdsManager.Instance.HideAllAdsExclBanner();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
