using UnityEngine;

public class Mousecon : MonoBehaviour
{
    public Camera cam;
    Vector3 pos;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void Update()
    {
        // Refreshed every frame so that OnMouseDrag snaps the object to the pointer on the z = 0
        // plane.
        pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }
    void OnMouseDrag()
    {
        transform.position = new Vector3(pos.x,pos.y,0);
    }
}
