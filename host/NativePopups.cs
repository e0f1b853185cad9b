using UnityEngine;

/// <summary>
/// The host's caller of the native pop-ups (NativeDialog, NativeMessage, NativeRateUS), which no
/// game scene makes: each public method shows one, as a button's On Click would.
/// </summary>
public class NativePopups : MonoBehaviour
{
    public string title, message, url, appLink;

    public void ShowDialog()
    {
        NativeDialog dialog = new NativeDialog(title, message);
        dialog.SetUrlString(url);
        dialog.init();
    }

    public void ShowMessage()
    {
        new NativeMessage(title, message);
    }

    public void ShowRateUS()
    {
        NativeRateUS rate = new NativeRateUS(title, message);
        rate.SetAppLink(appLink);
        rate.InitRateUS();
    }
}
