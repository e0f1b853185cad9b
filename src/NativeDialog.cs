/*
 * Collects the title, message and button texts for a dialog and, on init, passes them to
 * AndroidDialog.Create.
 */
using UnityEngine;


public class NativeDialog
{
    string title;
    string message;
    string yesButton;
    string noButton;
    public string urlString;



    public NativeDialog(string title, string message)
    {
        this.title = title;
        this.message = message;
        yesButton = "Yes";
        // The two-argument constructor falls back to "Yes" and "No" as the button labels.
        noButton = "No";
    }

    public NativeDialog(string title, string message, string yesButtonText, string noButtonText)
    {
        this.title = title;
        this.message = message;
        this.yesButton = yesButtonText;
        this.noButton = noButtonText;
    }

    public void SetUrlString(string urlString)
    {
        this.urlString = urlString;
    }

    public void init()
    {
       
        AndroidDialog dialog = AndroidDialog.Create(title, message, yesButton, noButton) ;

        // urlString is copied at this point, so SetUrlString must be called before init for the
        // created dialog to get it.
        dialog.urlString = urlString;
    }
}
