// Plain stand-in for the ad services (banner and video ads), which are not rebuilt: each call only
// logs what it would show or remove.
using UnityEngine;

public class Admanager
{
    public static Admanager Instance = new Admanager();

    public void ShowBanner()
    {
        Engine.Log("ad banner");
    }

    public void ShowVideo()
    {
        Engine.Log("ad video");
    }
}

namespace admob
{
    public class Admob
    {
        static Admob instance = new Admob();

        public static Admob Instance()
        {
            return instance;
        }

        public void removeBanner(string name)
        {
            Engine.Log("ad remove " + name);
        }
    }
}
