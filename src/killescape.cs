/*
 * Acts as a boundary trigger that destroys whatever enters it, except the object named clow. A
 * pointfishing clone that leaves lowers ground.checkdestroy, and when the count reaches zero
 * pointmove.go lets ground spawn a new chain. A shark that leaves sets Trawlmove.more so that
 * ground spawns a replacement.
 */
using UnityEngine;

public class killescape : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name == "clow")
        {

        }
        else if (col.gameObject.name == "pointfishing(Clone)")
        {

            Destroy(col.gameObject);
            pointmove.onfish = false;
            ground.checkdestroy--;
            if (ground.checkdestroy == 0)
            {


                pointmove.go = true;
            }
        }
        else if (col.name == "shark2" || col.name == "shark2(Clone)")
        {

            Destroy(col.gameObject);
            Trawlmove.more = true;

        }
        else
        { Destroy(col.gameObject); }



        

    }
}
