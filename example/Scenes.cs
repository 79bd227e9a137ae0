/*
 * Builds each scene's objects in code: Register fills SceneManager.builders, and Engine.Frame
 * calls the builder for a pending index after it has cleared the old scene. The game scene makes a
 * camera, the claw, one live shark and five templates: net, second shark, bait, eating fish and
 * freeze pickup. It wires these into the ground script's fields and deactivates the templates
 * last, so only their clones act. Small helpers make physics bodies, edge zones, inactive spawn
 * markers and named assets.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The three scenes of the build, made in code since no engine scene is written: 0 menu, 1 game,
/// 2 game over. Sprites and clips are named blank placeholders, and fields that no script reads
/// stay empty.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Keys are build indexes. LoadScene with an index that has no entry here makes the frame's
        // lookup throw KeyNotFoundException when that frame ends.
        SceneManager.builders[0] = Menu;
        SceneManager.builders[1] = Game;
        SceneManager.builders[2] = GameOver;
    }

    static void Menu()
    {
        new GameObject("menu").AddComponent<mainmenu>();
    }

    static void GameOver()
    {
        gameover over = new GameObject("gameover").AddComponent<gameover>();
        over.font1 = new GUIStyle();
        over.font2 = new GUIStyle();
        over.soundscour = Named<AudioClip>("soundscour");
        // All ten slots are filled, named gameisover0 to gameisover9.
        over.gameisover = new AudioClip[10];
        for (int i = 0; i < 10; i++)
        {
            over.gameisover[i] = Named<AudioClip>("gameisover" + i);
        }
    }

    static void Game()
    {
        // These sizes give an aspect of 0.5625, so with orthographicSize 5 and the camera at x 0,
        // y 0, ScreenToWorldPoint maps pixel (270, 480) to (0, 0) and pixel (0, 0) to (-2.8125,
        // -5).
        Screen.width = 540;
        Screen.height = 960;
        GameObject camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        Camera cam = camera.AddComponent<Camera>();
        cam.orthographicSize = 5;

        // Gravity scale 0 keeps the net where it is placed unless its script moves it. Its
        // collider is solid, not a trigger.
        GameObject trawl = Body("trawl", false, 0);
        trawl.AddComponent<SpriteRenderer>();
        Trawlmove net = trawl.AddComponent<Trawlmove>();
        net.inside = Named<Sprite>("inside");
        net.caught2 = Named<AudioClip>("caught2");

        GameObject clow = Body("clow", false, 0);
        // The claw starts below the centre of the view. Its name "clow" is what the bait's trigger
        // handler checks.
        clow.transform.position = new Vector3(0, -3, 0);
        clow.AddComponent<SpriteRenderer>();
        clow.AddComponent<moveplyer>().cam = cam;
        clow.AddComponent<Mousecon>().cam = cam;
        killplyer kill = clow.AddComponent<killplyer>();
        kill.trawlfishing = trawl;
        kill.missileonmay = Named<AudioClip>("missileonmay");
        kill.missile = new AudioClip[30];
        // Every other slot stays empty: then only the first sound plays.
        for (int i = 0; i < 30; i += 2)
        {
            // The filled slots are 0, 2, ..., 28, so fifteen clips exist, named missile0 to
            // missile28 in steps of two.
            kill.missile[i] = Named<AudioClip>("missile" + i);
        }

        // Two sharks are built. This one stays active at the top of the view. The second stays at
        // the origin and becomes the sharkp template.
        GameObject shark = Shark();
        shark.transform.position = new Vector3(0, 4, 0);
        GameObject sharkp = Shark();

        // The bait, eating fish and freeze pickup are trigger bodies, so contacts with them send
        // OnTriggerEnter2D instead of OnCollisionEnter2D.
        GameObject bait = Body("pointfishing", true, 0);
        bait.AddComponent<pointmove>();

        GameObject eat = Body("eatfish", true, 0);
        eat.AddComponent<SpriteRenderer>();
        eat.AddComponent<Eatmove>();
        eat.AddComponent<killEat>().iron = Named<AudioClip>("iron");
        moveprefab band = eat.AddComponent<moveprefab>();
        band.cam = cam;
        band.cameraposition = camera.transform;

        GameObject freeze = Body("fishfreeze", true, 0);
        freeze.AddComponent<freezecontrol>().freez = Named<AudioClip>("freez");

        ground field = new GameObject("ground").AddComponent<ground>();
        field.cam = cam;
        field.cameraposition = camera.transform;
        field.font = new GUIStyle();
        field.sco = new Vector2(10, 10);
        // Four markers from the pairs: (-2, 3), (2, 3), (-2, -1) and (2, -1).
        field.pos = Points(new float[] { -2, 3, 2, 3, -2, -1, 2, -1 });
        // 4 and 5, where the freeze pickups start, are on the right side.
        field.sharkpos = Points(new float[] { -2, 4, 0, 4, 2, 4, -2, 2, 2.3f, 2, 2.3f, 0, 0, 2, -2, 0 });
        field.pointfishing = bait;
        field.enemie = eat;
        field.fishfreeze = freeze;
        field.sharkp = sharkp;

        // The view is 5.625 by 10; the zones lie just outside it, clear of the net's start (3, 5).
        Zone(0, 7, 14, 2);
        // Each zone spans its size around its centre. The top zone covers y 6 to 8 and the bottom
        // zone y -8 to -6. The side zones cover x 3.6 to 5.6 and its mirror, over y -8 to 8.
        Zone(0, -7, 14, 2);
        Zone(4.6f, 0, 2, 16);
        Zone(-4.6f, 0, 2, 16);

        // The templates stay inactive; Instantiate gives active clones.
        trawl.SetActive(false);
        sharkp.SetActive(false);
        bait.SetActive(false);
        eat.SetActive(false);
        freeze.SetActive(false);
    }

    static GameObject Shark()
    {
        // Gravity scale 1 makes each shark fall in every step in which its script does not call
        // MovePosition. The collider is solid.
        GameObject shark = Body("shark2", false, 1);
        shark.AddComponent<SpriteRenderer>();
        sharkmove move = shark.AddComponent<sharkmove>();
        move.shark = Named<Sprite>("shark");
        move.sharkmouth = Named<Sprite>("sharkmouth");
        return shark;
    }

    /// <summary>
    /// Every body gets the default 1 by 1 box, so contacts between bodies use half-sizes of 0.5.
    /// </summary>
    static GameObject Body(string name, bool trigger, float gravity)
    {
        GameObject g = new GameObject(name);
        g.AddComponent<Rigidbody2D>().gravityScale = gravity;
        g.AddComponent<BoxCollider2D>().isTrigger = trigger;
        return g;
    }

    static void Zone(float x, float y, float width, float height)
    {
        // The zone has no Rigidbody2D, so the physics step only pairs it with objects that have
        // one, and a body entering it gets OnTriggerEnter2D.
        GameObject g = new GameObject("edge");
        g.transform.position = new Vector3(x, y, 0);
        g.AddComponent<killescape>();
        BoxCollider2D box = g.AddComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = new Vector2(width, height);
    }

    // Spawn points are markers only, so they stay inactive.
    static Transform[] Points(float[] xy)
    {
        // Two values per point, so 8 values give 4 points. A trailing odd value is dropped by the
        // integer division.
        Transform[] points = new Transform[xy.Length / 2];
        for (int i = 0; i < points.Length; i++)
        {
            GameObject g = new GameObject("spawn");
            g.transform.position = new Vector3(xy[2 * i], xy[2 * i + 1], 0);
            // Inactive objects are left out of Engine.Live, physics and messages, but their
            // transforms can still be read for positions.
            g.SetActive(false);
            points[i] = g.transform;
        }
        return points;
    }

    static T Named<T>(string name) where T : Object, new()
    {
        // The asset holds nothing but its name, which AudioSource.PlayClipAtPoint writes to the
        // log.
        T placeholder = new T();
        placeholder.name = name;
        return placeholder;
    }
}
