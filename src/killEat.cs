/*
 * Destroys this object and plays the iron clip when the object named clow or a shark2 object,
 * original or clone, enters its trigger. On start it stores 0 under the key hii.
 */
using UnityEngine;

public class killEat : MonoBehaviour
{
    public static bool yes = true;
    public AudioClip iron;
    void Start()
    {

        PlayerPrefs.SetInt("hii", 0);

    }

    void Update()
    {

     }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name == "clow")
        {
            // Destroy takes effect after the current frame, so the next line can still read
            // transform.position for the clip.
            Destroy(gameObject);
            AudioSource.PlayClipAtPoint(iron, transform.position);
        }
        else if (col.name == "shark2" || col.name == "shark2(Clone)")
        {
            AudioSource.PlayClipAtPoint(iron, transform.position);
            Destroy(gameObject);
        }

    }

    }
