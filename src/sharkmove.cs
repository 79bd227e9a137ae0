/*
 * A shark chases the moveplyer object with physics movement and updates its look every frame.
 * Update applies or lifts the freeze constraints, ends the yellow state once timer reaches 0,
 * opens the mouth when the target is near, and flips the sprite by which half of the screen the
 * mouse is on. Touching eatfish starts the yellow state. Colliding with clow while
 * killplyer.fishisyalow is set drops the shark and stops the chase. Speed, timers and state flags
 * are static, so every shark shares them.
 */
using UnityEngine;

public class sharkmove : MonoBehaviour
{
    public static float max = 8f;
    public static float minimum = 4.5f;
    public static float caruntspeed = 2f;
    public static float timer = 4f;



    SpriteRenderer spriterenderer;
    public Sprite shark;
    public Sprite sharkmouth;
    float screenmiddle;
    public static bool sharkisyalow;
    Rigidbody2D move;
    Transform follow;
    float dx;
    float dy;
    bool timestart;
    public static float freezetimer = 4f;
    public static bool swich = true;

    // Start is called before the first frame update
    void Start()
    {


        follow = FindObjectOfType<moveplyer>().transform;
        screenmiddle = Screen.width / 2;
        spriterenderer = GetComponent<SpriteRenderer>();
        move = GetComponent<Rigidbody2D>();
        move.gravityScale = 0;
        InvokeRepeating("time", 1, 1);
        InvokeRepeating("ftime", 1, 1);
    }

    // Update is called once per frame
    void Update()
    {
        if (follow == null)
        {
            return;
        }
        // ftime lowers freezetimer by one each second, and once it reaches 0 the freeze is lifted
        // here, whatever turned it on.
        if (freezetimer <= 0)
        {
            freezecontrol.freezeshark = false;
        }
        if (freezecontrol.freezeshark)
        {
            move.constraints = RigidbodyConstraints2D.FreezeRotation | RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY;
        }
        else if (!freezecontrol.freezeshark)
        {
            move.constraints = RigidbodyConstraints2D.None;
        }
        if (timer <= 0)
        {
            spriterenderer.color = Color.white;
            sharkisyalow = false;
        }
        // Both branches give dx and dy as absolute distances: with the target at x 1 and the shark
        // at x 4, dx is 3, which still counts as close enough to open the mouth.
        if (follow.position.x >= transform.position.x)
        {
            dx = follow.position.x - transform.position.x;

        }
        else
        {

            dx = transform.position.x - follow.position.x;

        }
        if (follow.position.y >= transform.position.y)
        {
            dy = follow.position.y - transform.position.y;

        }
        else
        {

            dy = transform.position.y - follow.position.y;

        }
        if (dx <= 3 && dy <= 3)
        {
            spriterenderer.sprite = sharkmouth;

        }
        else
        {

            spriterenderer.sprite = shark;

        }
        if (screenmiddle <= Input.mousePosition.x)
        {
            spriterenderer.flipX = false;
        }
        else
        {

            spriterenderer.flipX = true;

        }
    }
    void FixedUpdate()
    {
        if (follow == null)
        {
            return;
        }
        // The shared speed is clamped every physics step, so its starting value of 2 becomes 4.5
        // on the first step.
        caruntspeed = Mathf.Clamp(caruntspeed, minimum, max);
        float angle = Mathf.Atan2(follow.position.y - transform.position.y, follow.position.x - transform.position.x) * Mathf.Rad2Deg;

        var rotation = transform.eulerAngles;
        rotation.z = angle - 90;
        transform.eulerAngles = rotation;
        move.MovePosition(transform.position +
             transform.up * caruntspeed * Time.fixedDeltaTime);

    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "eatfish(Clone)")
        {
            sharkisyalow = true;
            // time takes one off each second, so the yellow state lasts about four seconds before
            // Update clears it.
            timer = 4;
            spriterenderer.color = Color.yellow;

        }
    }
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "clow" && killplyer.fishisyalow)
        {

            move.gravityScale = 1;
            // With follow cleared, Update and FixedUpdate return early, so the shark only falls
            // under gravity.
            follow = null;
        }

    }
    // The timers are shared, so only the first live shark counts them down.
    void time()
    {
        if (FindObjectOfType<sharkmove>() == this)
        {
            timer -= 1;
        }
    }
    void ftime()
    {
        if (FindObjectOfType<sharkmove>() == this)
        {
            freezetimer -= 1;
        }
    }
}
