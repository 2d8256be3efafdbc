// The scene that the engine would load, built in code, and the host's part of input (the buttons
// and pointer drags) and of output (the screen as text).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class GameScene
{
    /// <summary>
    /// No arguments: against the computer; "host PORT" or "join ADDRESS PORT": over the network.
    /// </summary>
    public static void Build(string[] args)
    {
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<GraySceenEffect>().grayMat = new Material();
        camera.AddComponent<MskEffectActive>().mskMat = new Material();
        camera.AddComponent<GlitchEffect>().glitchMat = new Material();
        camera.AddComponent<MainCameraActive>();
        new GameObject("CanKaoRect") { tag = "CanKaoRect" };

        GameObject audio = new GameObject("Audio");
        audio.AddComponent<AudioSource>();
        audio.AddComponent<AudioManager>().clips = Enumerable.Range(0, 7).Select(i => new AudioClip()).ToArray();

        GameObject canvas = new GameObject("UI");
        UIManager ui = canvas.AddComponent<UIManager>();
        ui.hpTextDown = Child(canvas, "hpDown", -300, -200).AddComponent<Text>();
        ui.hpTextUp = Child(canvas, "hpUp", -300, 200).AddComponent<Text>();
        ui.buffTextDown = Child(canvas, "buffDown", 300, -200).AddComponent<Text>();
        ui.buffTextUp = Child(canvas, "buffUp", 300, 200).AddComponent<Text>();
        ui.maxScoreText = Child(canvas, "maxScore", -400, 0).AddComponent<Text>();
        ui.kingSprites = KingBaseData.actives.Select(key => new Sprite { name = key }).ToArray();
        ui.paiDown = Slots(canvas, "paiDown", 11, -100);
        ui.paiUp = Slots(canvas, "paiUp", 11, 100);
        ui.kingDown = Slots(canvas, "kingDown", 8, -250);
        ui.kingUp = Slots(canvas, "kingUp", 8, 250);
        GameObject message = Child(canvas, "message", 0, 0);
        ui.messageShowUIRootActive = message.AddComponent<MessageShowUIRootActive>();
        GameObject messageDown = Child(message, "message_down", 0, -40);
        messageDown.AddComponent<Text>();
        ui.messageShowUIRootActive.message_down = messageDown.AddComponent<MessageShowActive>();

        NetManager net = new GameObject("Net").AddComponent<NetManager>();
        GameObject deck = new GameObject("Deck");
        deck.transform.position = new Vector3(400, 0, 0);
        CardManager cards;
        if (args.Length == 0)
        {
            cards = deck.AddComponent<CardManager>();
            cards.ai = deck.AddComponent<AI_01>();
        }
        else
        {
            NetCardManage netCards = deck.AddComponent<NetCardManage>();
            netCards.mask = Child(canvas, "mask", 0, 0);
            netCards.mask.AddComponent<Image>();
            netCards.mask.SetActive(false);
            cards = netCards;
            if (args[0] == "host")
            {
                net.StartServer(int.Parse(args[1]));
            }
            else
            {
                net.StartClient(args[1], int.Parse(args[2]));
            }
        }
        cards.meltMaterial = new Material();
    }

    static GameObject Child(GameObject parent, string name, float x, float y)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        child.transform.localPosition = new Vector3(x, y, 0);
        return child;
    }

    static Transform[] Slots(GameObject parent, string name, int count, float y)
    {
        return Enumerable.Range(0, count).Select(i => Child(parent, name + i, -250 + 60 * i, y).transform).ToArray();
    }

    /// <summary>
    /// A typed line: "draw" and "stay" press the buttons; "play N" and "drop N" drag player1's hand
    /// card in slot N above or below the line. While the mask is up, no input reaches the game.
    /// </summary>
    public static void Command(string line)
    {
        string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        CardManager cards = MonoSingleton<CardManager>.Instance;
        if (words.Length == 0 || cards is NetCardManage netCards && netCards.mask.activeSelf)
        {
            return;
        }
        if (words[0] == "draw" || words[0] == "stay")
        {
            cards.RoundChangeButton(words[0] == "draw");
        }
        else if ((words[0] == "play" || words[0] == "drop") && words.Length > 1 && int.TryParse(words[1], out int n))
        {
            Drag(n, words[0] == "play" ? 200 : -200);
        }
    }

    /// <summary>
    /// Presses the card, holds the pointer at (0, y) for a few frames, and releases it there.
    /// </summary>
    static void Drag(int slot, float y)
    {
        Transform[] slots = MonoSingleton<UIManager>.Instance.kingDown;
        KingActive king = slot >= 0 && slot < slots.Length ? slots[slot].GetComponentsInChildren<KingActive>().FirstOrDefault() : null;
        if (king == null)
        {
            return;
        }
        Input.mousePosition = king.transform.position;
        king.OnPointerDown(new PointerEventData(null) { position = king.transform.position });
        Input.mousePosition = new Vector3(0, y, 0);
        for (int i = 0; i < 5; i++)
        {
            Host.Frame();
        }
        king.OnPointerUp(new PointerEventData(null) { position = Input.mousePosition });
    }

    /// <summary>
    /// A line for each active object with a Text (its text) or an Image (its sprite, or "back"),
    /// named by its path.
    /// </summary>
    public static IEnumerable<string> Screen()
    {
        List<string> rows = new List<string>();
        foreach (Behaviour b in Object.FindObjectsOfType<Behaviour>())
        {
            if (b is Text text)
            {
                rows.Add(Path(b.transform) + ": " + text.text);
            }
            else if (b is Image image)
            {
                rows.Add(Path(b.transform) + ": " + (image.sprite == null ? "back" : image.sprite.name));
            }
        }
        return rows.OrderBy(row => row, System.StringComparer.Ordinal);
    }

    static string Path(Transform t)
    {
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }
}
