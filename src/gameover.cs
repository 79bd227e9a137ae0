/*
 * Runs the end-of-game screen. On start it plays either the new-score clip or one of ten random
 * clips, then resets the static speed, trawl count, shark limit and spawn flag that the play
 * scripts share, so that again() starts a fresh round. OnGUI draws the saved best score and this
 * run's score.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class gameover : MonoBehaviour
{
    public GUIStyle font1;
    public GUIStyle font2;
    int bestscore;
    int hi;
    public AudioClip soundscour;
    public AudioClip[] gameisover;
    void Start()
    {
        if (Trawlmove.newscour) {
            AudioSource.PlayClipAtPoint(soundscour, transform.position);
            // Clearing the flag here keeps the next game over from playing the new-score clip
            // again.
            Trawlmove.newscour = false;
                }
        else
        {
            // The integer Random.Range leaves out its upper bound, so random runs from 0 to 9 and
            // gameisover needs at least ten clips.
            int random = Random.Range(0, 10);
            AudioSource.PlayClipAtPoint(gameisover[random], transform.position);
            
        }
        sharkmove.caruntspeed = 3f;
        ground.trawlnumber = 0;
        moveprefab.caruntspeed = 0;
        sharkmove.max = 8;
        // Setting go lets ground.point and ground.pre spawn pieces again in the next round.
        pointmove.go = true;
        
    }
    


    // Update is called once per frame
    void Update()
    {
    }

    private void OnGUI()
    {
        GUI.Label(new Rect(Screen.width / 2 - 165, Screen.height / 2 + Screen.height / 3 , 0, 0), "bestscore:" + PlayerPrefs.GetInt("yes"), font1);
        killEat.yes = false;
        GUI.Label(new Rect(Screen.width / 2 - 165, Screen.height / 2 + Screen.height / 6, 0, 0), "score:" + ground.score, font1);
    }
    public void again()
    {
        SceneManager.LoadScene(1);
        admob.Admob.Instance().removeBanner("defaultBanner");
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
