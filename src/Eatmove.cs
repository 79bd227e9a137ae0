using UnityEngine;

/// <summary>
/// Turns each frame to face the sharkmove object and moves forward along its own up axis.
/// </summary>
public class Eatmove : MonoBehaviour
{
    Transform player;                                
    Rigidbody2D rb;
    SpriteRenderer spriterenderer;
    void Start()
    {
        spriterenderer = GetComponent<SpriteRenderer>();
        player = FindObjectOfType<sharkmove>().transform;
        rb = GetComponent<Rigidbody2D>();
       spriterenderer.color = Color.yellow;

    }
    void Update()
    {
        // The shark was caught or left the field: swim at the one that replaced it.
        if (player == null)
        {
            player = FindObjectOfType<sharkmove>().transform;
        }
        var move = player.position;
        float angleplayer = Mathf.Atan2(move.y - transform.position.y, player.position.x - transform.position.x);

        float angle = angleplayer * Mathf.Rad2Deg;
        Vector3 RotationVector = transform.rotation.eulerAngles;
        // Subtracting 90 makes transform.up point at the target, because FixedUpdate moves along
        // transform.up.
        RotationVector.z = angle - 90;
        transform.rotation = Quaternion.Euler(RotationVector);


    }

    void FixedUpdate()
    {
        // Moves 4 units per second in physics steps.
        rb.MovePosition(transform.position + transform.up * 4f * Time.fixedDeltaTime);
    }
}
