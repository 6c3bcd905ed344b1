// The start: plays the host's part. It builds the scene and the prefabs in code, as the Unity scene and
// prefab files would, runs the player loop, and takes the player's taps as typed lines.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>A new object named after its main component, under parent when given.</summary>
    static T New<T>(string name, Component parent = null) where T : Component, new()
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    static Image Rocket(Component parent) => New<Image>("RocketFlame", New<Transform>("Rocket", parent));

    /// <summary>The scene and the prefabs that the code makes, every field that it reads wired.</summary>
    public static void Build()
    {
        Player.Prefab("Prefabs/MainMenuView", () =>
        {
            MainMenuView view = New<MainMenuView>("MainMenuView");
            SoundSwitchButton button = New<SoundSwitchButton>("SoundSwitchButton", view);
            button.icon = button.gameObject.AddComponent<Image>();
            return view.gameObject;
        });
        Player.Prefab("Prefabs/GameView", () =>
        {
            GameControl control = New<GameControl>("GameView");
            control.gameObject.AddComponent<GameView>();
            control.boxContent = New<Transform>("BoxContent", control);
            HighScoreRocket panel = New<HighScoreRocket>("HighScoreRocket", control);
            panel.CG = panel.gameObject.AddComponent<CanvasGroup>();
            panel.rocketFlame = Rocket(panel);
            panel.rocket = panel.rocketFlame.transform.parent.gameObject;
            panel.infoText = New<Text>("InfoText", panel);
            ShotPointer pointer = New<ShotPointer>("ShotPointer", control);
            pointer.gridLayoutGroup = pointer.gameObject.AddComponent<GridLayoutGroup>();
            return control.gameObject;
        });
        Player.Prefab("Prefabs/HowToPlayView", () =>
        {
            HowToPlayView view = New<HowToPlayView>("HowToPlayView");
            view.hand = New<Transform>("Hand", view);
            return view.gameObject;
        });
        Player.Prefab("Prefabs/HPTag", () =>
        {
            HPTag tag = New<HPTag>("HPTag");
            tag.numText = tag.gameObject.AddComponent<Text>();
            return tag.gameObject;
        });
        Player.Prefab("Prefabs/UnlockRocketTip", () =>
        {
            UnlockRocketTip tip = New<UnlockRocketTip>("UnlockRocketTip");
            tip.bgCG = New<CanvasGroup>("Background", tip);
            tip.rocketFlame = Rocket(tip);
            tip.rocket = tip.rocketFlame.transform.parent.gameObject;
            return tip.gameObject;
        });
        Player.Prefab("Prefabs/Box2", () =>
        {
            Box2 box = New<Box2>("Box2");
            box.numText = box.gameObject.AddComponent<Text>();
            return box.gameObject;
        });
        Player.Prefab("Prefabs/Prop", () => New<Prop>("Prop").gameObject);
        Player.Prefab("Prefabs/ArchiveFlag", () => New<ArchiveFlag>("ArchiveFlag").gameObject);
        Player.Prefab("Prefabs/TempBall", () =>
        {
            TempBall ball = New<TempBall>("TempBall");
            ball.rb2D = ball.gameObject.AddComponent<Rigidbody2D>();
            ball.colorImage = ball.gameObject.AddComponent<Image>();
            return ball.gameObject;
        });

        MyCanvas canvas = New<MyCanvas>("Canvas");
        CanvasGroup cover = New<CanvasGroup>("Cover", canvas);
        cover.alpha = 0;
        cover.blocksRaycasts = false;
        canvas.gameObject.AddComponent<ViewTransition>().cover = cover;
        canvas.gameObject.AddComponent<ProtectImage>().CG = New<CanvasGroup>("Protect", canvas);
        New<SoundManager>("SoundManager");
        TJAPP app = New<TJAPP>("SDK");
        app.appId = "1234567890";
        app.packageName = "com.example.ballgame";
        app.gameObject.AddComponent<TJAndroid>();
        app.gameObject.AddComponent<TJGA>().channelId = "example";
        app.gameObject.AddComponent<MyAD>();
        app.gameObject.AddComponent<AdNetwork>();
        app.gameObject.AddComponent<Analytics>();
        com.tj.sdk.TJAndroid.MetaData["CHANNEL"] = "example";
    }

    /// <summary>Each object under its parent with its active state, local position, text, sprite and
    /// alpha.</summary>
    static void Dump(GameObject go, string indent = "")
    {
        string line = string.Format(CultureInfo.InvariantCulture, "{0}{1} [{2}] ({3:0.##}, {4:0.##})", indent, go.name,
            go.activeSelf ? "on" : "off", go.transform.localPosition.x, go.transform.localPosition.y);
        Text text = go.GetComponent<Text>();
        Image image = go.GetComponent<Image>();
        CanvasGroup group = go.GetComponent<CanvasGroup>();
        if (text != null)
        {
            line += " text \"" + text.text + "\"";
        }
        if (image != null && (image.overrideSprite ?? image.sprite) != null)
        {
            line += " sprite " + (image.overrideSprite ?? image.sprite).name;
        }
        if (group != null)
        {
            line += string.Format(CultureInfo.InvariantCulture, " alpha {0:0.##}", group.alpha);
        }
        Console.WriteLine(line);
        foreach (Transform child in go.transform)
        {
            Dump(child.gameObject, indent + "  ");
        }
    }

    static void Dump()
    {
        foreach (GameObject root in Player.Roots)
        {
            Dump(root);
        }
    }

    static void Main()
    {
        Player.Load(Build);
        Player.Run(1);
        Dump();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (words.Length > 0 ? words[0] : "")
            {
                case "tap":
                    GameObject target = GameObject.Find(words[1]);
                    if (target == null)
                    {
                        Console.WriteLine("No active object " + words[1]);
                        break;
                    }
                    target.SendMessage(words[2]);
                    Player.Frame();
                    break;
                case "wait":
                    Player.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "pause":
                    Player.Pause(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "dump":
                    Dump();
                    break;
            }
        }
    }
}
