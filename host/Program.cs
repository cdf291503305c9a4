// The engine's part: builds the scenes, runs frames and turns commands into taps.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The panel is inactive until "done", and Find skips inactive objects, so it is kept here.
    /// </summary>
    static SavePanel panel;
    static InputField bitsField;

    public static void Main() => Run(System.Console.In);

    /// <summary>
    /// One frame before the loop runs every Start; then each input line is a command plus one
    /// frame, until input ends or Application.Quit is called.
    /// </summary>
    public static void Run(TextReader input)
    {
        Engine.build = Build;
        Application.isQuitting = false;
        SceneManager.LoadScene(0);
        Engine.Frame();
        for (string line; !Application.isQuitting && (line = input.ReadLine()) != null; Engine.Frame())
        {
            // The added space gives Split two parts even for "rec", whose argument is then empty;
            // "pad 2" splits to "pad" and "2 ", trimmed to "2".
            string[] words = (line + " ").Split(' ', 2);
            // An unknown word throws KeyNotFoundException, which Engine.Run prints, and reading
            // goes on.
            Engine.Run(() => commands[words[0]](words[1].Trim()));
        }
    }

    /// <summary>
    /// Run by SceneManager.LoadScene on an empty scene: 0 is the menu, 1 the kit choice, and any
    /// other index a records screen.
    /// </summary>
    static void Build(int index)
    {
        var item = new GameObject(index == 0 ? "Menu" : index == 1 ? "VocalSelect" : "Row");
        if (index == 0)
        {
            item.AddComponent<UImanager>();
            item.AddComponent<MenuController>();
            item.AddComponent<GoogleMobileAdsDemoScript>();
            new GameObject("Pads").AddComponent<PADMANAGER>().pads =
                Enumerable.Range(1, 4).Select(n => new GameObject("Pad" + n).AddComponent<AudioSource>()).ToArray();
            var listener = new GameObject("Listener");
            listener.AddComponent<AudioRenderer>();
            listener.AddComponent<Debug_>();
            bitsField = listener.AddComponent<InputField>();
            panel = new GameObject("SavePanel").AddComponent<SavePanel>();
            panel.name = panel.gameObject.AddComponent<InputField>();
            panel.gameObject.SetActive(false);
        }
        else if (index == 1)
            item.AddComponent<VocalSelectMenu>();
        else
        {
            var row = item.AddComponent<RecInfo>();
            row.nameText = item.AddComponent<Text>();
            row.playBtn = item.AddComponent<Image>();
            row.btnSprite = new[] { new Sprite { name = "play" }, new Sprite { name = "stop" } };
            row.audioS = item.AddComponent<AudioSource>();
            // Kept inactive so Row and FindObjectsOfType never return the template itself.
            item.SetActive(false);
            new GameObject("FileBrowser").AddComponent<FileBrowser>().tmpItem = item;
        }
    }

    /// <summary>
    /// Null when no active instance exists, so a command for another screen throws and Engine.Run
    /// prints it; "back" uses ?. so it works on either screen.
    /// </summary>
    static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    public static RecInfo Row(string name) => Object.FindObjectsOfType<RecInfo>().FirstOrDefault(row => row.nameText.text == name);

    static Dictionary<string, System.Action<string>> commands = new Dictionary<string, System.Action<string>>
    {
        ["pad"] = number => Find<PADMANAGER>().pads[int.Parse(number) - 1].Play(),
        ["rec"] = _ => Find<AudioRenderer>().Rendering = true,
        ["done"] = _ => panel.gameObject.SetActive(true),
        ["save"] = name => { panel.name.text = name; panel.Save(); },
        ["cancel"] = _ => panel.Cancel(),
        ["bits"] = bits => { bitsField.text = bits; Find<Debug_>().Bit(bitsField); },
        ["stop"] = _ => Find<UImanager>().StopPlay(),
        ["vocals"] = _ => Find<MenuController>().Vocals(),
        ["records"] = _ => Find<MenuController>().Records(),
        ["exit"] = _ => Find<UImanager>().Exit(),
        ["kit"] = id => Find<VocalSelectMenu>().SelectVocals(int.Parse(id)),
        ["back"] = _ => { Find<VocalSelectMenu>()?.Back(); Find<FileBrowser>()?.Back(); },
        ["play"] = name => Row(name).Play(),
        ["delete"] = name => Row(name).Delete(),
        ["share"] = name => Row(name).Share(),
        ["wait"] = seconds => { for (int i = 1; i < float.Parse(seconds) / Engine.deltaTime - 0.5f; i++) Engine.Frame(); },
    };
}
