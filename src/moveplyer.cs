using UnityEngine;

public class moveplyer : MonoBehaviour
{
    public Camera cam;
    Vector3 pos;
    bool catchh;
    // Start is called before the first frame update

    void Start()
    {
        
    }
    // Update is called once per frame

    void Update()
    {
        // With no finger down there is no touch 0 to read.
        if (Input.touchCount == 0)
        {
            return;
        }
        pos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);

            // A zero-direction raycast only tests what lies under the touch point.
            RaycastHit2D hit = Physics2D.Raycast(pos, Vector2.zero);
             // Dragging starts only when the touch lands on the claw. Catchh then keeps it
             // following the finger until that touch ends, even if the finger slides off.
             if (hit.collider != null && hit.collider.name == "clow")
            {
                catchh = true;
            transform.position = new Vector3(pos.x, pos.y, 0);
            }
        if (catchh)
        {
            transform.position = new Vector3(pos.x, pos.y, 0);
        }
        Touch tch = Input.GetTouch(0);
        switch (tch.phase) {
            case TouchPhase.Began:
                break;
            case TouchPhase.Ended:
                 catchh = false;
                break;

                      }
    }
}
