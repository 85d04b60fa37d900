/// <summary>
/// The brand the app is uploaded under; it picks the more apps page and the Default_{Brand} ad
/// settings file.
/// </summary>
public enum Brand
{
    MASH,
    ZENSALIO,
    LORNETEC,
    ZENMENO,
    ZAPPY,
    TORTAVIK,
    ZALTENEX,
    SELLENEX,
    WELDARO,
    STAIN,
    JS
};
