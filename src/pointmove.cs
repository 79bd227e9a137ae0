using UnityEngine;

/// <summary>
/// The bait. The claw taking it counts the round down as killescape does, and the claw taking the
/// round's last bait while none has escaped earns a net.
/// </summary>
public class pointmove : MonoBehaviour
{
    public static bool go = true;
    public static bool onfish;
    public static bool tw;
    Rigidbody2D move;
    // Start is called before the first frame update
    void Start()
    {
        move = GetComponent<Rigidbody2D>();
        // All bait of a round are made in one frame, so each round starts with none escaped.
        onfish = true;
    }

    void FixedUpdate()
    {
        // Ground puts the bait on the right edge from 20 to 29 and on the left edge from 30 to 39,
        // so there it drifts across the field at 2 units per second.
        if (ground.score >= 20 && ground.score < 30)
        {
            move.MovePosition(transform.position + -transform.right * 2f * Time.fixedDeltaTime);
        }
        else if (ground.score >= 30 && ground.score < 40)
        {
            move.MovePosition(transform.position + transform.right * 2f * Time.fixedDeltaTime);
        }
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name == "clow")
        {
            Destroy(gameObject);
            ground.checkdestroy--;
            if (ground.checkdestroy == 0)
            {
                if (onfish)
                {
                    tw = true;
                }
                pointmove.go = true;
            }
        }
    }
}
