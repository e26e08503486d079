// The start: does the engine's part. It loads the game data, builds the scenes from the game's classes,
// opens Splash and reads typed lines: click OBJECT METHOD [ARG...], wait SECONDS, quit.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        Console.WriteLine(Screen());
        string line;
        while ((line = Console.ReadLine()) != null && Execute(line))
        {
            Console.WriteLine(Screen());
        }
    }

    /// <summary>Runs one typed line; false on quit.</summary>
    public static bool Execute(string line)
    {
        string[] words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
        if (words.Length == 0)
            return true;
        if (words[0] == "quit")
            return false;
        if (words[0] == "wait" && words.Length == 2)
            Host.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
        else if (words[0] == "click" && words.Length >= 3)
        {
            Host.Click(words[1], words[2], words.Skip(3).ToArray());
            Host.Frame();
        }
        else
            Console.WriteLine("Lines: click OBJECT METHOD [ARG...] | wait SECONDS | quit");
        return true;
    }

    /// <summary>What the screen shows: each active Text (but buttons' labels), unfilled images, active buttons.</summary>
    public static string Screen()
    {
        var screen = new StringBuilder("== " + SceneManager.GetActiveScene().name + " ==\n");
        var shown = Host.SceneObjects().Where(go => go.activeInHierarchy).ToList();
        foreach (GameObject go in shown)
        {
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            bool buttonLabel = go.transform.parent != null && go.transform.parent.GetComponent<Button>() != null;
            if (text != null && text.enabled && text.text != "" && !buttonLabel)
                screen.Append("  " + go.name + ": " + text.text.Replace("\n", " ") + "\n");
            if (image != null && image.enabled && image.fillAmount < 1)
                screen.Append("  " + go.name + ": " + Mathf.FloorToInt(image.fillAmount * 100) + "% filled\n");
        }
        var buttons = shown.Where(go => go.GetComponent<Button>() != null)
            .Select(go => go.name + (go.GetComponent<Button>().interactable ? "" : " (off)"));
        return screen.Append("  buttons: " + string.Join(", ", buttons)).ToString();
    }
}
