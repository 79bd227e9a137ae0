/*
 * Turns a text script into engine calls. It registers the scene builders, asks for scene 0 and
 * runs one frame so that scene exists, then reads one line at a time and dispatches on its first
 * word. Only wait and click run frames. Touch, lift, mouse, press and release only change input
 * state that later frames read, and show prints without running a frame.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the engine's part: loads scene 0, then runs the frames and feeds the player's input, one
/// command a line from standard input, until the input ends or the game quits.
/// </summary>
public class Program
{
    static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        // LoadScene only records the index, and this frame builds the menu at its end, so the
        // menu's Start first runs in the next frame that a later command runs.
        Engine.Frame();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                // A blank line leaves no words, so word[0] throws IndexOutOfRangeException and
                // prints the unknown-command message. A missing argument, such as a bare "wait",
                // does the same.
                switch (word[0])
                {
                    case "wait":
                        Engine.Run(Number(word[1]));
                        break;
                    case "touch":
                        Input.SetTouch(Number(word[1]), Number(word[2]));
                        break;
                    case "lift":
                        Input.Lift();
                        break;
                    case "mouse":
                        Input.mousePosition = new Vector3(Number(word[1]), Number(word[2]), 0);
                        break;
                    case "press":
                        Input.Press();
                        break;
                    case "release":
                        Input.Release();
                        break;
                    case "click":
                        Engine.Click(word[1]);
                        break;
                    case "show":
                        Show();
                        break;
                    default:
                        throw new FormatException();
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("unknown command: " + line);
            }
        }
    }

    static float Number(string text)
    {
        // Invariant culture makes "0.5" parse the same on every machine. Text that is not a number
        // throws FormatException, which the loop catches.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void Show()
    {
        foreach (GameObject g in Engine.Live())
        {
            Vector3 p = g.transform.position;
            Console.WriteLine(g.name + " (" + p.x.ToString("0.00", CultureInfo.InvariantCulture) + ", " + p.y.ToString("0.00", CultureInfo.InvariantCulture) + ")");
        }
        foreach (string label in Engine.labels)
        {
            Console.WriteLine(label);
        }
    }
}
