using UnityEngine;

/// <summary>
/// Helpers shared by the other scripts, on the manager object beside GameManager and the rest.
/// </summary>
public class UniversalScript : MonoBehaviour 
{
	// The text handed to the share sheet by ShareTheGame.
	public string body;

	#region public custom methods
	public void ActivateOneRandomGameObjectOfAnArray (GameObject[] _gameObjectArray)
	{
		_gameObjectArray [Random.Range (0, _gameObjectArray.Length)].SetActive (true);
	}

	// Puts the object back at its spawn point (local z 0, same x and y) and hides it, as Resseter does.
	public void ResetAndDeactivateAGAmeObject (Transform _transform)
	{
		_transform.localPosition = new Vector3 (_transform.localPosition.x, _transform.localPosition.y, 0);
		_transform.gameObject.SetActive (false);
	}

	public void ForEachActivateDeactivate (GameObject[] _gameObjectArray, bool _trueActivateFalseDeactivate)
	{
		foreach (GameObject gameObj in _gameObjectArray)
		{
			gameObj.SetActive (_trueActivateFalseDeactivate);
		}
	}

	public void DeactivateOneGameObjectActivateAnotherGameObject (GameObject _toDeactivate, GameObject _toActivate)
	{
		_toDeactivate.SetActive (false);
		_toActivate.SetActive (true);
	}

	// Hands body to the phone's share sheet: a plain-text send intent started through a chooser.
	public void ShareTheGame ()
	{
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), body);

		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject> ("createChooser", intentObject, "Share Via");
		currentActivity.Call ("startActivity", chooser);
	}
	#endregion
}//Class
