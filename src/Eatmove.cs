/*
 * Turns this object every frame to face the object that carries sharkmove, and moves it that way
 * at four units per second through its Rigidbody2D; it is tinted yellow on start.
 */
using UnityEngine;

public class Eatmove : MonoBehaviour
{
    Transform shark;                                
    Rigidbody2D rb;
    SpriteRenderer spriterenderer;
    void Start()
    {
        spriterenderer = GetComponent<SpriteRenderer>();
        shark = FindObjectOfType<sharkmove>().transform;
        rb = GetComponent<Rigidbody2D>();
       spriterenderer.color = Color.yellow;

    }
    void Update()
    {
        // The shark was caught or left the field: swim at the one that replaced it.
        if (shark == null)
        {
            shark = FindObjectOfType<sharkmove>().transform;
        }
        float angle = Mathf.Atan2(shark.position.y - transform.position.y, shark.position.x - transform.position.x) * Mathf.Rad2Deg;
        Vector3 RotationVector = transform.rotation.eulerAngles;
        // Subtracting 90 points local up, not right, at the target: with the target up and to the
        // right at 45 degrees, z becomes -45 and transform.up lies along that diagonal.
        RotationVector.z = angle - 90;
        transform.rotation = Quaternion.Euler(RotationVector);


    }

    void FixedUpdate()
    {
        // Moves along the facing set in Update, so with a 0.02 s physics step each step covers
        // 0.08 units.
        rb.MovePosition(transform.position + transform.up * 4f * Time.fixedDeltaTime);
    }
}
