using System;
using System.Globalization;
using System.Text;
using Game;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZenmeNia;

/// <summary>
/// Starts the game and plays it by commands read from standard input, one a line (see README).
/// </summary>
public static class Program
{
    const string Usage = "commands: frames N | click NAME | tap X Y | drag NAME X Y | back | close | show | quit";

    public static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            Console.WriteLine("> " + line.Trim());
            if (words[0] == "quit")
                break;
            try
            {
                Run(words);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine(Usage);
            }
        }
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "frames":
                Engine.Frames(int.Parse(words[1]));
                break;
            case "click":
            case "drag":
                GameObject target = Host.Find(words[1]);
                if (target == null)
                    Console.WriteLine("no active object named " + words[1]);
                else if (words[0] == "click")
                    EventSystem.Click(target, CocoMainController.UICamera);
                else
                    EventSystem.Drag(target, CocoMainController.UICamera, new Vector2(float.Parse(words[2]), float.Parse(words[3])), 10);
                break;
            case "tap":
                Input.Tap(new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0));
                Engine.Frames(2);
                break;
            case "back":
                Input.PressKey(KeyCode.Escape);
                Engine.Frames(2);
                break;
            case "close":
                CocoMainController.Instance.CloseTopPopup();
                break;
            case "show":
                Console.Write(Show());
                break;
            default:
                Console.WriteLine(Usage);
                break;
        }
    }

    /// <summary>The active objects of the running game, one a line, children indented under their parent.</summary>
    public static string Show()
    {
        StringBuilder text = new StringBuilder("scene " + Engine.ActiveScene + ", frame " + Time.frameCount + "\n");
        foreach (GameObject root in Engine.Roots)
        {
            if (!root.name.StartsWith("~"))
                Show(root.transform, 0, text);
        }
        return text.ToString();
    }

    static void Show(Transform t, int depth, StringBuilder text)
    {
        if (!t.gameObject.activeSelf)
            return;
        text.Append(new string(' ', depth * 2)).Append(t.name).Append(' ').Append(t.localPosition);
        if (Vector3.Distance(t.localScale, Vector3.one) > 0.001f)
            text.Append(" scale ").Append(t.localScale);
        Image image = t.GetComponent<Image>();
        if (image != null)
        {
            if (image.sprite != null)
                text.Append(" sprite ").Append(image.sprite.name);
            if (image.fillAmount < 1)
                text.Append(" fill ").Append(image.fillAmount.ToString("0.00"));
            if (image.material != null)
                text.Append(" material ").Append(image.material.name);
        }
        ParticleSystem particles = t.GetComponent<ParticleSystem>();
        if (particles != null && particles.isPlaying)
            text.Append(" particles playing");
        Camera camera = t.GetComponent<Camera>();
        if (camera != null)
            text.Append(" depth ").Append(camera.depth);
        CocoRoleEntity role = t.GetComponent<CocoRoleEntity>();
        if (role != null)
        {
            text.Append(" plays ").Append(role.Animation.CurClip == null ? "nothing" : role.Animation.CurClip.Key);
            text.Append(role.Animation.SoundEnable ? " (sound on)" : " (sound off)");
            text.Append(" wears [").Append(string.Join(", ", role.Dress.Items)).Append(']');
            foreach (var makeup in role.Makeup)
                text.Append(' ').Append(makeup.Key).Append('=').Append(makeup.Value);
        }
        text.Append('\n');
        foreach (Transform child in t)
            Show(child, depth + 1, text);
    }
}
