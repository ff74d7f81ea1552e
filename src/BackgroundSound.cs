/*
 * Each frame, hides musicOff when saved "Sound Status" is exactly "True"; any other value,
 * including none, shows it.
 */
using UnityEngine;

[System.Serializable]
public class BackgroundSound : MonoBehaviour {
    public GameObject musicOff;

	public void Update () {
        if(PlayerPrefs.GetString("Sound Status") == "True")
        {
            musicOff.SetActive (false);
        }
        else{
                    musicOff.SetActive (true);
        }
	}
}
