/*
 * Runs the playfield. Start works out the camera's visible edges and starts four repeating timers:
 * enemies from pos, freeze pickups from sharkpos, a single pointfishing piece, and a chain of
 * pieces. The single piece and the chain spawn only while pointmove.go is set. pre clears go after
 * building a chain, and killescape sets it again once every counted piece has left. Update places
 * replacement sharks when Trawlmove.more is raised and keeps re-rolling the random spawn spot,
 * which is pinned to one side between scores 20 and 39. The score is static and is drawn by OnGUI.
 */
using UnityEngine;

public class ground : MonoBehaviour
{
    public GameObject fishfreeze;
    public GameObject enemie;
    public GameObject fishing;
    public GameObject sharkp;
    public GameObject pointfishing;
    public GameObject check;
    public Transform tophigh;
    public Transform toplow;
    public Transform topright;
    public Transform toplifet;
    float timetofreeze = 60;
    float timetostrong = 30;
    private float topheighty;
    private float toplowy;
    private float toprightx;
    private float topleftx;
    public Transform[] pos;
    public Transform[] laserpos;
    public Transform[] sharkpos;
    Vector3[] compared = new Vector3[200];
    public Camera cam;
    public Transform cameraposition;
    private Vector3 camerpositionedited;
    float camhigher;
    float camwidth;
    public Vector2 sco;
    public Transform player;
    GameObject tfishing;
    GameObject pref;
    float[] fab;
    float[] wid;
    float[] high;
    float[] width;
    public static float trawlnumber;
    float onof = -1;
    float posx;
    float posy;
    public static float checkdestroy;
    Screen scr;
    public GUIStyle font;
    int numx;
    int numy;
    public static int score;
    public static int countscore;
    public static Vector2 trawlprefabposition;
    int counter;
    // Start is called before the first frame update
    void Start()
    {
        trawlprefabposition.x = 5;
        trawlprefabposition.y = 7;
        camerpositionedited = cameraposition.position;
         // The orthographic size is half the view height, so a size of 5 with an aspect of 0.5
         // gives a 10 by 5 view: the edges sit 5 above and below the camera and 2.5 to each side.
         camhigher = 2f * cam.orthographicSize;      
        camwidth = camhigher * cam.aspect;
        topheighty = camerpositionedited.y + camhigher / 2;
        toplowy = camerpositionedited.y - camhigher / 2;
        toprightx = camerpositionedited.x + camwidth / 2;
        topleftx = camerpositionedited.x - camwidth / 2;
        // The intervals are read only here, so changing timetostrong or timetofreeze later has no
        // effect until pre cancels and restarts these invokes.
        InvokeRepeating("groundfarm",1f,timetostrong);
        InvokeRepeating("point", 1f, 5f);
        InvokeRepeating("sharkfreeze", 1f, timetofreeze);
        InvokeRepeating("pre", 1f, 5f);
        score = 0;
        // In high and width, index 0 means no offset and indices 1 and 2 are the two opposite
        // steps; pre picks 1 or 2 with Random.Range(1, 3).
        high = new float[3];
        high[0] = 0;
        high[1] = 0.6f;
        high[2] = -0.6f;
        width =new float[3];
        width[0] = 0;
        width[1] = 0.4f;
        width[2] = -0.4f;
     }

    // Update is called once per frame
    void Update()
    {
        if (Trawlmove.more) {
             // sharkpos needs at least eight entries; each replacement shark also makes
             // sharkmove.caruntspeed 0.2 faster.
             int random = Random.Range(0, 8);
            sharkmove.caruntspeed += 0.2f;
            GameObject sharkes = Instantiate(sharkp);
            sharkes.transform.position = sharkpos[random].position;
            Trawlmove.more = false;
        }
        // The random spot stays 1.5 units inside every edge and is re-rolled every frame; point
        // and groundlaser read whatever value is current when they run.
        posx = Random.Range(topleftx + 1.5f, toprightx - 1.5f);
        posy = Random.Range(toplowy + 1.5f, topheighty - 1.5f);
        // These side pins match moveprefab. From 20 to 29 pieces start at the right edge, where
        // that band moves objects along -right. From 30 to 39 they start at the left edge, where
        // objects move along +right.
        if (score >= 20 && score < 30)
        {
            posx = toprightx;
        }
        if (score >= 30 && score < 40)
        {
            posx = topleftx;
        }


    }

    /// <summary>
    /// Puts the head piece at the random spot, sets checkdestroy to 1, and records the spot as the
    /// point where pre's chain will start.
    /// </summary>
    void point()
    {
        if (pointmove.go)
        {
            checkdestroy = 0;
            tfishing = Instantiate(pointfishing);
            tfishing.transform.position = new Vector3(posx, posy, 0);
            checkdestroy++;
            trawlprefabposition.x = tfishing.transform.position.x;
            trawlprefabposition.y = tfishing.transform.position.y;

        }
    }

    void pre()
    {
        if (pointmove.go)
        {
            if (Trawlmove.sharkisdead)
            {
                trawlnumber++;

            }
            // Milestone scores, checked only at the moment pre runs, force a three-piece chain. At
            // 30 and 40 they also raise sharkmove.max.
            if (score == 20 || score == 30 || score == 40|| score == 50)
            { trawlnumber = 3;
                if (score == 30)
                {
                    sharkmove.max = 10;


                }
                if (score == 40)
                {
                    sharkmove.max = 12;


                }
                // InvokeRepeating keeps the rate it started with, so the enemy and freeze spawns
                // are started again at the new rates, once.
                if (score == 50 && timetostrong != 15)
                {
                    timetofreeze = 30;
                    timetostrong = 15;
                    CancelInvoke("groundfarm");
                    CancelInvoke("sharkfreeze");
                    InvokeRepeating("groundfarm", timetostrong, timetostrong);
                    InvokeRepeating("sharkfreeze", timetofreeze, timetofreeze);
                }
            }
            // This keeps the chain between 1 and 15 pieces, well inside the 200 slots of compared.
            trawlnumber = Mathf.Clamp(trawlnumber, 1, 15);
            numx = Random.Range(1, 3);
            numy = Random.Range(1, 3);
            // Each piece is counted in checkdestroy so that killescape can tell when the whole
            // chain has left.
            for (int i = 0; i < trawlnumber; i++)
            {
            pref = Instantiate(pointfishing);
            pref.transform.position = new Vector3(trawlprefabposition.x, trawlprefabposition.y, 0);
            checkdestroy++;
            compared[i] = pref.transform.position;
            counter++;
                // onof flips on every third piece and keeps its value between calls, so the steps
                // alternate in runs of three: with onof at 1 a step moves x by 0.4, otherwise y by
                // 0.6. For example, from (2, 1) with numx 2 the next piece goes to (1.6, 1).
                if (i % 3 == 0)
                {
                    onof *= -1;
                }
                if (onof > 0)
                {
                    numy = 0;
                    numx = Random.Range(1, 3);
                }
                else
                {
                    numx = 0;
                    numy = Random.Range(1, 3);
                }
                trawlprefabposition.x = pref.transform.position.x + width[numx];
                trawlprefabposition.y = pref.transform.position.y + high[numy];
                // counter already includes the piece just placed. If the next spot matches any
                // earlier piece from this call, both indices are re-rolled, which turns the step
                // into a diagonal.
                for (int y = 0; y < counter; y++)
                {
                    if (compared[y].x - .009f == trawlprefabposition.x-0.009f && compared[y].y-0.009f == trawlprefabposition.y-0.009f)
                    {
                        numx = Random.Range(1, 3);
                        numy = Random.Range(1, 3);
                        trawlprefabposition.x = pref.transform.position.x + width[numx];
                        trawlprefabposition.y = pref.transform.position.y + high[numy];
                    }
                }
                // The horizontal wrap applies only below 20 and from 40 to 49. For example, with
                // the right edge at 2.5, an x of 1.0 or more jumps to the left edge plus 2.
                if (score < 20 || score > 39)
                {
                    if (score < 50) {
                        if (trawlprefabposition.x >= toprightx - 1.5f)
                        {
                            trawlprefabposition.x = topleftx + 2f;
                        }
                        if (trawlprefabposition.x <= topleftx + 1.5f)
                        {
                            trawlprefabposition.x = toprightx - 2f;
                        }
                            }
                }
            // The vertical wrap applies at every score and moves a piece that is too close to one
            // edge to 2 units inside the opposite edge.
            if (trawlprefabposition.y >= topheighty - 1.5f)
            {
                trawlprefabposition.y = toplowy + 2f;
            }
            if (trawlprefabposition.y <= toplowy + 1.5f)
            {
                trawlprefabposition.y = topheighty - 2f;
            }
            Trawlmove.sharkisdead = false;
            pointmove.go = false;
            }
            // Resetting counter keeps the overlap check in the next call to that call's own
            // pieces.
            counter = 0;
        }
    }

    void groundlaser()
    {
        GameObject laserp = Instantiate(pointfishing);
        laserp.transform.position = new Vector3(posx, posy, 0);
    }

    void sharkfreeze()
    {
        // Random.Range(4, 6) returns 4 or 5, so freeze pickups start only from those two shark
        // positions.
        int random = Random.Range(4, 6);
        GameObject freeze = Instantiate(fishfreeze);
        freeze.transform.position = sharkpos[random].position;

    }
    void groundfarm()
    {
        // Enemies start from one of the first four entries of pos.
        int random = Random.Range(0, 4);
        GameObject enemy = Instantiate(enemie);
        enemy.transform.position = pos[random].position;
    }
    void OnGUI()
    {
        GUI.Label(new Rect(sco.x, sco.y, 200, 30), "score:" + score, font);

    }
}
