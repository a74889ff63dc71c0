/*
 * Go starts an asynchronous load of the scene named LoadingScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class OnPress : MonoBehaviour
{
    public void Go()
    {
        SceneManager.LoadSceneAsync("LoadingScene");
    }
}
