/*
 * Each frame, shows musicOff unless the saved "Music On" preference is exactly "True", which hides
 * it.
 */
using UnityEngine;

[System.Serializable]
public class BackGroundMusic : MonoBehaviour {
    public GameObject musicOff;
    public void Update () {
        if(PlayerPrefs.GetString("Music On") == "True")
        {
                    musicOff.SetActive (false);
        }
        else
        {
                    musicOff.SetActive (true);

        }
    }
}
