using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>Builds each scene from the game's classes, as the engine's scene files would.</summary>
public static partial class Scenes
{
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent.transform, false);
        g.SetActive(active);
        return g;
    }

    public static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Obj(name, parent).AddComponent<T>();
    }

    public static Button Btn(GameObject parent, string name, UnityAction onClick)
    {
        var b = Add<Button>(name, parent);
        b.onClick.AddListener(onClick);
        return b;
    }

    public static Text Txt(GameObject parent, string name, string text = "")
    {
        var t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    public static Image Bar(GameObject parent, string name)
    {
        var i = Add<Image>(name, parent);
        i.type = Image.Type.Filled;
        return i;
    }

    /// <summary>The main camera with its AudioSource, and an AudioManager with a clip for each of its sounds.</summary>
    public static GameObject CameraAndAudio()
    {
        var cam = Obj("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        cam.AddComponent<takeScreenShot>();
        var audio = Add<AudioManager>("AudioManager");
        audio._selfAudio = audio.gameObject.AddComponent<AudioSource>();
        foreach (var f in typeof(AudioManager).GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (f.FieldType == typeof(AudioClip)) f.SetValue(audio, new AudioClip { name = f.Name });
        return cam;
    }

    /// <summary>A particle effect that destroys itself once it has played, kept out of the scene to be copied.</summary>
    public static GameObject Effect(string name)
    {
        var e = Obj(name);
        e.AddComponent<ParticleSystem>();
        e.AddComponent<CFX_AutoDestructShuriken>();
        return Engine.Prefab(e);
    }

    public static void Ads()
    {
        Add<AdManager>("AdManager").gameObject.AddComponent<MenuUnlockElementCheck>();
    }

    public static void Loading()
    {
        Add<LevelProgress>("LevelProgress");
    }
}
