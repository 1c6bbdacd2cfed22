using UnityEngine;

/// <summary>
/// Sits in every scene and applies the "sound" option of the options panels (0 on, 1 off) to the
/// listener, so that a switched-off game plays no sound.
/// </summary>
public class sound : MonoBehaviour {

	void Update () {
		if (PlayerPrefs.GetInt("sound") == 0)
			AudioListener.volume = 1;
		else
			AudioListener.volume = 0;
	}
}
