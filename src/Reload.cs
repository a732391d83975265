using UnityEngine;
using UnityEngine.SceneManagement;

public class Reload : MonoBehaviour
{
    private int _sceneNo;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ReloadScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void NextScene()
    {


        // Build index 10 is the last level. Advancing from it returns to scene 0, and any other
        // index loads the next scene.
        if (SceneManager.GetActiveScene().buildIndex != 10)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 10)
        {
            //no more Level buddy
            SceneManager.LoadScene(0);
        }
    }
}
