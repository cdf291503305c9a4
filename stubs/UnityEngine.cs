// Stand-in for the Unity engine and its Android bridge: the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public const float deltaTime = 0.02f;
    public const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    public static List<GameObject> scene = new List<GameObject>();
    public static Action<int> build;

    public static void Run(Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            Console.WriteLine(e.GetBaseException().GetType().Name + ": " + e.GetBaseException().Message);
        }
    }

    public static void Frame()
    {
        var scripts = Object.FindObjectsOfType<MonoBehaviour>();
        foreach (var script in scripts.Where(s => !s.started))
        {
            script.started = true;
            Call(script, "Start");
        }
        foreach (var script in scripts)
            Call(script, "Update");
        var block = new float[(int)(AudioSettings.outputSampleRate * deltaTime) * 2];
        foreach (var source in Object.FindObjectsOfType<AudioSource>())
            source.Mix(block);
        foreach (var script in scripts)
            Call(script, "OnAudioFilterRead", block, 2);
    }

    static void Call(MonoBehaviour script, string name, params object[] args)
    {
        var method = script.GetType().GetMethod(name, members);
        Run(() => method?.Invoke(script, args));
    }
}

public class Object
{
    public virtual string name { get; set; }

    /// <summary>
    /// The copy keeps the original's name and ignores parent, unlike Unity, which appends (Clone)
    /// to the name and places the copy under parent.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        var copy = new GameObject(original.name);
        foreach (var component in original.components)
        {
            var clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        foreach (var clone in copy.components)
            foreach (var field in clone.GetType().GetFields(Engine.members))
                if (field.GetValue(clone) is Component target && target.gameObject == original)
                    field.SetValue(clone, copy.components[original.components.IndexOf(target)]);
        return copy;
    }

    /// <summary>
    /// Removes the object at once, unlike Unity, which destroys it after the current frame's
    /// updates.
    /// </summary>
    public static void Destroy(GameObject gameObject) => Engine.scene.Remove(gameObject);
    public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
    public static T[] FindObjectsOfType<T>() where T : Object =>
        Engine.scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();
}

public class GameObject : Object
{
    public List<Component> components = new List<Component>();
    public bool activeSelf = true;

    public GameObject(string name) { this.name = name; Engine.scene.Add(this); }

    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;

    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    protected void Show(object value) => Console.WriteLine(name + ": " + value);
}

public class Transform : Component { }

public class MonoBehaviour : Component
{
    internal bool started;

    /// <summary>
    /// Runs the whole routine at once, ignoring yields, unlike Unity, which resumes it across
    /// frames.
    /// </summary>
    public void StartCoroutine(IEnumerator routine) { while (routine.MoveNext()) { } }
}

public class Sprite : Object { }

public class AudioClip : Object
{
    public float[] data;
    public int channels, frequency;
    public float length => data.Length / channels / (float)frequency;
    public bool isReadyToPlay => true;

    internal static AudioClip Read(string file, string name)
    {
        var bytes = File.ReadAllBytes(file);
        int size = bytes[34] / 8;
        var data = new float[(bytes.Length - 44) / size];
        for (int i = 0; i < data.Length; i++)
            data[i] = size == 1 ? (bytes[44 + i] - 128) / 128f : BitConverter.ToInt16(bytes, 44 + i * size + size - 2) / 32768f;
        return new AudioClip { name = name, channels = bytes[22], frequency = BitConverter.ToInt32(bytes, 24), data = data };
    }
}

public class AudioSource : Component
{
    public AudioClip clip;
    public float time;
    public bool isPlaying { get; private set; }

    public void Play()
    {
        time = 0;
        isPlaying = clip != null;
        Debug.Log(name + " plays " + clip?.name);
    }

    public void Stop()
    {
        if (isPlaying)
            Debug.Log(name + " stops");
        isPlaying = false;
    }

    internal void Mix(float[] block)
    {
        for (int i = 0; isPlaying && i < block.Length; i++)
        {
            int k = (int)((time + i / 2 / (float)AudioSettings.outputSampleRate) * clip.frequency) * clip.channels;
            block[i] += k < clip.data.Length ? clip.data[k + Math.Min(i % 2, clip.channels - 1)] : 0;
        }
        if (isPlaying && (time += Engine.deltaTime) >= clip.length)
        {
            time = clip.length;
            isPlaying = false;
        }
    }
}

public static class AudioSettings
{
    public static int outputSampleRate = 44100;
}

public static class AudioListener
{
    public static float volume = 1;
}

public static class Resources
{
    /// <summary>
    /// Loads only .wav files, as AudioClip, and gives null otherwise, unlike Unity, which loads any
    /// asset type from Resources.
    /// </summary>
    public static Object Load(string path)
    {
        string file = AppContext.BaseDirectory + "Resources/" + path + ".wav";
        return File.Exists(file) ? AudioClip.Read(file, path) : null;
    }
}

public class WWW : IDisposable
{
    string url;
    public WWW(string url) => this.url = url;
    public AudioClip GetAudioClip() => AudioClip.Read(url.Substring(7), Path.GetFileName(url));
    public void Dispose() { }
}

public static class PlayerPrefs
{
    /// <summary>
    /// Values live only in memory for the process, unlike Unity, which keeps them between runs.
    /// </summary>
    static Dictionary<string, int> values = new Dictionary<string, int>();
    public static int GetInt(string key) => values.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => values[key] = value;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Mathf
{
    public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
}

public static class Application
{
    public static bool isQuitting;
    public static void Quit() => isQuitting = true;
}

public class AndroidJavaObject
{
    string text;
    object[] args;

    public AndroidJavaObject(string className, params object[] args)
    {
        text = className + "(" + string.Join(", ", args) + ")";
        this.args = args;
    }

    /// <summary>
    /// Calls no Java, unlike Unity, which calls into the Java VM: "exists" checks the file named by
    /// the constructor's first argument, and any other method is appended to the text and returns
    /// this object.
    /// </summary>
    public T Call<T>(string method, params object[] args)
    {
        if (method == "exists")
            return (T)(object)File.Exists((string)this.args[0]);
        text += "." + method + "(" + string.Join(", ", args) + ")";
        return (T)(object)this;
    }

    public void Call(string method, params object[] args) => Debug.Log(Call<AndroidJavaObject>(method, args));
    public T GetStatic<T>(string field) => (T)(typeof(T) == typeof(string) ? field : (object)new AndroidJavaObject(text + "." + field));
    public T CallStatic<T>(string method, params object[] args) => (T)(object)new AndroidJavaObject(text + "." + method, args);
    public override string ToString() => text;
}

public class AndroidJavaClass : AndroidJavaObject
{
    public AndroidJavaClass(string className) : base(className) { }
}
