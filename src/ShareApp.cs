/*
 * Shares a fixed subject and body as plain text. It builds an Android ACTION_SEND intent through
 * JNI and starts it from Unity's current activity, which hands it to whichever app handles the
 * send.
 */
using UnityEngine;

public class ShareApp : MonoBehaviour
{
    string subject = "Patlu Hill Racing King";
    string body = "https://play.google.com/store/apps/details?id=com.veldetec.patluhillracingking";

    public void shareText()
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        // The extra keys are read from the Intent class's static constants, so they match the
        // platform's names.
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

        // UnityPlayer.currentActivity supplies the Android activity that startActivity is called
        // on. These calls need an Android player and can't run in the Editor.
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
}
