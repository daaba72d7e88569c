/*
 * Loads the next scene in build order when LogoAnimaPlay is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoAnima : MonoBehaviour
{
    public void LogoAnimaPlay()
    {
       
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
