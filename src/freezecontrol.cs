/*
 * Drifts left at two units per second. When the object named clow touches it, it plays the freeze
 * clip, sets the static freezeshark flag, sets sharkmove.freezetimer to 4, and destroys itself.
 */
using UnityEngine;

public class freezecontrol : MonoBehaviour
{
    public static bool freezeshark;
    Rigidbody2D move;
    public AudioClip freez;
    // Start is called before the first frame update
    void Start()
    {
        move = GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate()
    {
        move.MovePosition(transform.position + -transform.right * 2f * Time.fixedDeltaTime);
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name == "clow") 
        {
            AudioSource.PlayClipAtPoint(freez, transform.position);
            freezeshark = true;
            sharkmove.freezetimer = 4;
            Destroy(gameObject);

        }
    }
}
