/// <summary>
/// The ad networks an event can show; NONE shows nothing.
/// </summary>
public enum AdvertisementType
{
    Admob,
    Chartboost,
    UnityAd,
    AppLovin,
    AdColony,
    Vungle,
    NONE
};
