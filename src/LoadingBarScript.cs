/*
 * Loads a scene by build index on demand, showing a loading screen and mirroring load progress
 * into a slider each frame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingBarScript : MonoBehaviour
{
	
	#region Public Area
	public GameObject _loadingScreen;
	public Slider _slider;
	
	#endregion

	#region Private Area

	#endregion

	#region Function Start
		
	#endregion

	public void LoadLevel(int sceneIndex)
	{
		StartCoroutine(LoadAsynchronously(sceneIndex));
	}
	IEnumerator LoadAsynchronously(int sceneIndex)
	{
		AsyncOperation ao = SceneManager.LoadSceneAsync(sceneIndex);
		// Activated only after the load has begun.
		_loadingScreen.SetActive(true);
		while (!ao.isDone)
		{
			_slider.value = ao.progress;
			yield return null;
		}
	}
}
