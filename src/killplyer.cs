/*
 * Handles the player's contacts. Touching a shark2 object loads scene 2 and calls the ad manager,
 * unless fishisyalow is set. Entering an eatfish clone sets that flag, tints the sprite yellow and
 * sets timer to 4. A once-per-second invoke counts timer down, and Update clears the flag and the
 * tint when it reaches 0, so the protection lasts about four seconds. Update also answers
 * pointmove.tw by calling trawl once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class killplyer : MonoBehaviour
{
    public static bool fishisyalow = false;
    public GameObject trawlfishing;
    public AudioClip eatfigh;
    public AudioClip missileonmay;
    public AudioClip[] missile;
    SpriteRenderer spriterenderer;
    // Start is called before the first frame update
    void Start()
    {
        spriterenderer = GetComponent<SpriteRenderer>();
        InvokeRepeating("time", 1, 1);
}
    public static bool start=false, end=false;
    // Update is called once per frame
    void Update()
    {
        // timer starts at 0, so from the first frame the sprite stays white and unprotected until
        // a fish is eaten.
        if (timer <= 0)
        {
            spriterenderer.color = Color.white;
            fishisyalow = false;
        }
        if (pointmove.tw) {
            // Clearing the flag before calling trawl means each raise of tw places exactly one
            // net.
            pointmove.tw = false;
            trawl();
        }
           
    }
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "shark2" || col.gameObject.name == "shark2(Clone)"  )
        {
            if (fishisyalow) { }
            else
            {
                SceneManager.LoadScene(2);
                Admanager.Instance.ShowBanner();
                Admanager.Instance.ShowVideo();
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        
        if (col.gameObject.name == "eatfish(Clone)")
        {
          
            fishisyalow = true;
            timer = 4;
            spriterenderer.color = Color.yellow;
        }

    }
    void OnTriggerExit2D(Collider2D col)
    {
    }
    float timer;
    void trawl()
    {
        
        GameObject net = Instantiate(trawlfishing);
        // Every net starts at the fixed point (3, 5), whatever the player's position.
        net.transform.position = new Vector3(3, 5, 0);
        AudioSource.PlayClipAtPoint(missileonmay, transform.position);
        // num runs from 0 to 29, so missile needs at least 30 slots. When a slot is empty, only
        // the missileonmay clip plays.
        int num =Random.Range(0,30);
        if (missile[num] == null)
        {
            return;
        }
        AudioSource.PlayClipAtPoint(missile[num], transform.position);
    }
    void time()
    {
        timer--;
    }

}
