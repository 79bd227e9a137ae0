/*
 * Moves an enemy in a way chosen by ground.score. Below 20 it does not move. From 20 to 29 it
 * moves along -right, and from 30 to 39 along +right. From 40 to 49 it faces away from the
 * moveplyer object and runs when that object is near, with sideways moves at the edges. From 50 up
 * it moves sideways in a direction fixed at spawn. caruntspeed is static and shared by every
 * enemy.
 */
using UnityEngine;

public class moveprefab : MonoBehaviour
{
    public static float distance = 7;
    Rigidbody2D move;
   public static float caruntspeed;
    Transform follow;
    float dx, dy;
    public Camera cam;
    public Transform cameraposition;
    private Vector3 camerpositionedited;
    float topheighty;
    float toplowy;
    float toprightx;
    float topleftx;
    float camhigher;
    float camwidth;
    Screen screeen;
    Vector3 scr;
    float sccc;
    bool dirction;
    // Start is called before the first frame update
    void Start()
    {
        // follow is fixed at start to the moveplyer object, and band 40 to 49 measures every
        // distance to it.
        follow = FindObjectOfType<moveplyer>().transform;
        move = GetComponent<Rigidbody2D>();
        // These are the same visible edges that ground computes, so the edge margins here line up
        // with the spawn area.
        camerpositionedited = cameraposition.position;
        camhigher = 2f * cam.orthographicSize;
        camwidth = camhigher * cam.aspect;
        topheighty = camerpositionedited.y + camhigher / 2;
        toplowy = camerpositionedited.y - camhigher / 2;
        toprightx = camerpositionedited.x + camwidth / 2;
        topleftx = camerpositionedited.x - camwidth / 2;
        // An enemy spawned at or to the right of the camera's centre gets dirction set, which from
        // score 50 sends it along -right, back across the view.
        if (transform.position.x >= camerpositionedited.x)
        {
            dirction = true;
        }
        
    }
    void FixedUpdate()
    {if (ground.score >= 20 && ground.score < 40) {
            // caruntspeed starts at 0 and gameover resets it to 0. The clamp lifts it to 3 here
            // and to 8 in band 40 to 49. Because the field is shared, once it reaches 8 the
            // 3-to-13 clamp in later bands keeps it at 8.
            caruntspeed = Mathf.Clamp(caruntspeed, 3f, 13f);
            if (ground.score >= 20 && ground.score < 30)
            {
                // This direction is the object's own -right, which is world left only while the
                // object is unrotated. Band 40 to 49 is the only one that rotates it.
                move.MovePosition(transform.position + -transform.right * caruntspeed * Time.fixedDeltaTime);
            }
            else if (ground.score >= 30 && ground.score < 40)
            {
                move.MovePosition(transform.position + transform.right * caruntspeed * Time.fixedDeltaTime);
            }

        }
        if (ground.score >= 40 && ground.score < 50)
        {
            caruntspeed = Mathf.Clamp(caruntspeed, 8f, 13f);

            // Dx and dy hold the absolute distances to the player on x and y.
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
            float angleplayer = Mathf.Atan2(follow.position.y - transform.position.y, follow.position.x - transform.position.x);
            float angle = angleplayer * Mathf.Rad2Deg;
            Vector3 RotationVector = transform.rotation.eulerAngles;
            // Adding 90 turns transform.up away from the player: with the player straight to the
            // right, z becomes 90 and up points to world left.
            RotationVector.z = angle + 90;
            transform.rotation = Quaternion.Euler(RotationVector);
            // The trigger region is a square, not a circle. With the enemy at (0, 0) and distance
            // 7, a player at (3, -5) sets off the run, while a player at (8, 0) only turns the
            // enemy.
            if (dx <= distance && dy <= distance) { 
                {
                move.MovePosition(transform.position + transform.up * caruntspeed * Time.fixedDeltaTime);
            
                    // Within one unit of the right or left edge, a second MovePosition is issued
                    // along plus or minus right, with the sign chosen by whether the player is
                    // level, above or below.
                    if (transform.position.x >= toprightx - 1f)
                    {
                        if (follow.position.y == transform.position.y)
                        {
                            move.MovePosition(transform.position + -transform.right * caruntspeed * Time.fixedDeltaTime);
                        }
                        else if (follow.position.y > transform.position.y)
                        {
                            move.MovePosition(transform.position + transform.right * caruntspeed * Time.fixedDeltaTime);
                        }
                        else if (follow.position.y < transform.position.y)
                        {
                            move.MovePosition(transform.position + -transform.right * caruntspeed * Time.fixedDeltaTime);
                        }
                        
                    }
                    else if (transform.position.x <= topleftx + 1f)
                    {
                        if (follow.position.y == transform.position.y)
                        {
                            move.MovePosition(transform.position + -transform.right * caruntspeed * Time.fixedDeltaTime);
                        }
                        else if (follow.position.y > transform.position.y)
                        {
                            move.MovePosition(transform.position + -transform.right * caruntspeed * Time.fixedDeltaTime);
                        }
                        else if (follow.position.y < transform.position.y)
                        {
                            move.MovePosition(transform.position + transform.right * caruntspeed * Time.fixedDeltaTime);
                        }

                    }
                    // The top and bottom margins work the same way, but choose the sideways sign
                    // from the player's x instead of y.
                    if (transform.position.y >= topheighty - 1f)
                    {
                        if (follow.position.x == transform.position.x)
                        {
                            move.MovePosition(transform.position + -transform.right * caruntspeed * Time.fixedDeltaTime);
                        }
                        else if (follow.position.x > transform.position.x)
                        {
                            move.MovePosition(transform.position + -transform.right * caruntspeed * Time.fixedDeltaTime);
                        }
                        else if (follow.position.x < transform.position.x)
                        {
                            move.MovePosition(transform.position + transform.right * caruntspeed * Time.fixedDeltaTime);
                        }
                    }
                    else if (transform.position.y <= toplowy + 1f)
                    {
                        if (follow.position.x == transform.position.x)
                        {
                            move.MovePosition(transform.position + -transform.right * caruntspeed * Time.fixedDeltaTime);
                        }
                        else if (follow.position.x > transform.position.x)
                        {
                            move.MovePosition(transform.position + transform.right * caruntspeed * Time.fixedDeltaTime);
                        }
                        else if (follow.position.x < transform.position.x)
                        {
                            move.MovePosition(transform.position + -transform.right * caruntspeed * Time.fixedDeltaTime);
                        }

                    }
                }
            }
        
            

        }
        if (ground.score >= 50)
        {
            caruntspeed = Mathf.Clamp(caruntspeed, 3f, 13f);


            // Since dirction is set once in Start, enemies from the right half move along -right
            // and the rest along +right for as long as the score stays at 50 or more.
            if (dirction )
            {
                move.MovePosition(transform.position + -transform.right * caruntspeed * Time.fixedDeltaTime);
            }
            else
            {
                move.MovePosition(transform.position + transform.right * caruntspeed * Time.fixedDeltaTime);
            }
        }
    }
}
