using UnityEngine;

/// <summary>
/// Asks the phone's vibrator service, through the Android bridge, to vibrate.
/// </summary>
public static class Vibration 
{
	public static void Vibrate (long _milliseconds)
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject vibrator = currentActivity.Call<AndroidJavaObject> ("getSystemService", "vibrator");
		vibrator.Call ("vibrate", _milliseconds);
	}
}//Class
