/*
 * Button handlers that load the scene named Menu or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuButton : MonoBehaviour
{
    public void BackToTitle()
    {
        SceneManager.LoadScene("Menu");
    }
    public void QuinGame()
    {
        Application.Quit();
    }
}
