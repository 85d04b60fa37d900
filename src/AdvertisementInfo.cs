using UnityEngine;


/// <summary>
/// Advertisement Info Describes The Type Of Add And Its Chances Of Being Shown
/// </summary>
[System.Serializable]
public class AdvertisementInfo {

	/// <summary>
	/// Defines Type Of Add To Be Shown
	/// </summary>
	public AdvertisementType Type;

	/// <summary>
	/// Defines The Raw Name Of The MyAdvertisements
	/// Mainly Used Durin Server Communications And Requests
	/// </summary>
	public string RawType;

	/// <summary>
	/// Percentage That Describes  The Chances Of This Add Being Shown.
	/// </summary>
	public int Percentage;

	/// <summary>
	/// Filled by RefreshAdvertisementRandomRangeLimits from Percentage. It is not read from XML.
	/// </summary>
	public int RandomRangeStart;

	public int RandomRangeEnd;

	public AdvertisementInfo(){
	}

}
