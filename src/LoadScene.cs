/*
 * Returns to the MainMenu scene by name whenever _A_LoadScene is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    public LoadScene()
    {

    }
    public void _A_LoadScene()
    {
        SceneManager.LoadScene("MainMenu");
    }

}
