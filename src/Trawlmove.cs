/*
 * A net homes in on the live shark every physics step and, on hitting it, either vanishes or
 * catches it. While the shark's yellow state is on, the net is destroyed. Otherwise the net shows
 * the caught sprite, falls under gravity, raises the score, speeds up moveprefab, stores a new
 * best score under the "yes" key and destroys the shark. The static flags more, sharkisdead and
 * newscour are set here for other scripts to read.
 */
using UnityEngine;

public class Trawlmove : MonoBehaviour
{
    public static bool more;
    SpriteRenderer spriterenderer;
    public Sprite inside;
    Rigidbody2D rb;
    public float speed = -5;
    float caruntspeed = 15;
    Transform follow;
    public AudioClip[] caught;
    public AudioClip caught2;
    public static bool sharkisdead;
    public static bool newscour;
    // Start is called before the first frame update
    void Start()
    {
        spriterenderer = GetComponent<SpriteRenderer>();
        rb = GetComponent<Rigidbody2D>();

        follow = FindObjectOfType<sharkmove>().transform;

    }
    void FixedUpdate()
    {
        // Another net took its shark: an empty net chases the shark that replaced it.
        if (follow == null && spriterenderer.sprite != inside)
        {
            follow = FindObjectOfType<sharkmove>().transform;
        }
        if (follow == null)
        {
            return;
        }

        // Subtracting 90 turns the local up axis toward the target: with the shark straight above,
        // Atan2 gives 90 degrees, so z becomes 0 and up already points at it.
        float angle = Mathf.Atan2(follow.position.y - transform.position.y, follow.position.x - transform.position.x) * Mathf.Rad2Deg;

        var rotation = transform.eulerAngles;
        rotation.z = angle - 90;
        transform.eulerAngles = rotation;
        rb.MovePosition(transform.position +
             transform.up * caruntspeed * Time.fixedDeltaTime);

    }
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "shark2" || col.gameObject.name == "shark2(Clone)")
        {

            if (sharkmove.sharkisyalow)
            {
                rb.gravityScale = 1;

                speed = 0;
                Destroy(gameObject);

            }
            else
            {
                AudioSource.PlayClipAtPoint(caught2, transform.position);
                spriterenderer.sprite = inside;
                transform.localScale = new Vector3(0.5f, 0.5f, 1);

                rb.gravityScale = 1;
                ground.score += 1;

                // A score of 25 or 55 adds 0.3 to the net speed, while scores from 40 to 49 leave
                // it unchanged.
                if (ground.score >= 20 && ground.score < 40 || ground.score >= 50)
                {
                    moveprefab.caruntspeed += 0.3f;
                    print(moveprefab.caruntspeed);

                }
                sharkisdead = true;

                if (ground.score > PlayerPrefs.GetInt("yes", 0))
                {
                    newscour = true;
                    PlayerPrefs.SetInt("yes", ground.score);

                }
                Destroy(col.gameObject);
                more = true;
            }

        }
        
    }
}
