/*
 * Button handler that closes the application through Application.Quit.
 */
using UnityEngine;

public class QuitButton : MonoBehaviour
{
    public void QuitApp()
    {
        Application.Quit();
    }
}
