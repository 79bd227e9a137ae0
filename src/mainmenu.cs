/*
 * Handles menu buttons: one loads scene 1 to play, one loads scene 2, one quits, and one opens a
 * web page in the browser.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mainmenu : MonoBehaviour
{
    public void playe() {

        SceneManager.LoadScene(1);
    }
    public void gameover()
    {

        SceneManager.LoadScene(2);
    }
    public void Exit()
    {
        Application.Quit(); 
    }
    public void facebook()
    {
        Application.OpenURL("https://www.facebook.com/example.page");
    }
}
