// The host's part of the game's scene files: for each scene name that the scripts load, a builder makes
// that scene's objects with the scripts and field values that the scene file would hold.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.builders["menufase"] = Menu;
        Engine.builders["teste"] = () => { Make("teste").AddComponent<teste>(); Menu(); };
        Engine.builders["creditos"] = Credits;
        for (int n = 1; n <= 3; n++)
        {
            int stage = n;
            Engine.builders["dialogos_" + stage] = () => Dialogue(stage);
            Engine.builders["fase_" + stage] = () => Stage(stage);
        }
    }

    static void Menu()
    {
        for (int n = 1; n <= 3; n++)
        {
            Botao stage = Button<Botao>("Stage" + n, 3 * n - 6, 1, b => b.abrirFase);
            stage.numFase = n;
            stage.GetComponent<Button>().interactable = false;
            GameObject stars = Make("Stars" + n, 0, -1, stage.transform);
            stars.AddComponent<Score>();
            stars.AddComponent<Image>();
        }
        Button<Botao>("Credits", 0, -3, b => b.menuFases).numFase = -1;
        Button<LanguageSelect>("English", -3, 3, l => l.selectLang).lang = 1;
        Button<LanguageSelect>("French", 0, 3, l => l.selectLang).lang = 2;
        Button<LanguageSelect>("Portuguese", 3, 3, l => l.selectLang).lang = 0;
        Button<DeletePrefs>("DeletePrefs", 5, -3, d => d.deletePrefs);
    }

    static void Credits()
    {
        Label("CreditsText", "Credits", 0, 1, null);
        Button<Botao>("Back", 0, -3, b => b.menuFases);
    }

    static void Dialogue(int stage)
    {
        GameObject box = Make("DialogueBox", 0, -3);
        box.AddComponent<Text>();
        box.AddComponent<dialogos>().cenaAtual = stage;
        box.AddComponent<AudioSource>();
        GameObject character = Make("Character", 4, 0);
        character.AddComponent<SpriteRenderer>();
        character.AddComponent<characterManager>();
        Button<botaoFala>("Next", 6, -4, f => f.chamaProximaFala).gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Every stage has the same layout: the player above two close branches (the nearer perch belongs to the
    /// second), a third branch far left; two birds within the first song's reach and a third reached only
    /// through another bird's song; a melody that the guide at x = -4 meets after 0.5 s.
    /// </summary>
    static void Stage(int stage)
    {
        Make("Main Camera").AddComponent<Camera>();
        GameObject player = Make("Player", 0, -1);
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Player>().speed = 2;
        Branch("Branch1", 1, -2.7f);
        Branch("Branch2", 0, -2.4f);
        Branch("Branch3", -5, -2);
        Bird("Bird1", 2, 0);
        Bird("Bird2", -2, 1);
        Bird("Bird3", 5.5f, 2);

        GameObject background = Make("Background");
        background.AddComponent<SpriteRenderer>();
        background.SetActive(false);
        GameObject lyreHead = Make("LyreHead", -7, -1);
        lyreHead.AddComponent<SpriteRenderer>();
        lyreHead.AddComponent<Animator>();
        lyreHead.AddComponent<LyreHead>();
        lyreHead.SetActive(false);

        SingButton sing = Button<SingButton>("Sing", 6, -4, s => s.playMinigame);
        sing.minigame = MiniGamePrefab();
        sing.background = background;
        sing.lyreHead = lyreHead;

        GameObject end = Make("EndScreen");
        EndStage endStage = end.AddComponent<EndStage>();
        endStage.birdsReachedLabel = Label("BirdsReached", "Birds reached:", 0, 3, end.transform);
        endStage.birdsSangBackLabel = Label("BirdsSangBack", "Birds that sang back:", 0, 2, end.transform);
        endStage.errorPenaltyLabel = Label("Error", "Error:", 0, 1, end.transform);
        endStage.totalScoreLabel = Label("Total", "Total:", 0, 0, end.transform);
        endStage.minScore = 4000;
        endStage.threeStar = 4400;
        endStage.twoStar = 3000;
        endStage.oneStar = 1500;
        BotaoNext next = Button<BotaoNext>("NextStage", 2, -2, b => b.abrirFase, end.transform);
        next.numFase = stage + 1;
        Label("NextLabel", "Next", 0, 0, next.transform);
        Button<BotaoNext>("Menu", -2, -2, b => b.menuFases, end.transform);
        end.SetActive(false);
        Make("StageManager").AddComponent<StageManager>().endUI = endStage;
    }

    /// <summary>The minigame, under the camera at (-4, -1); its song is a melody line that a SongScroll moves left.</summary>
    static GameObject MiniGamePrefab()
    {
        GameObject song = Make("Song");
        song.layer = LayerMask.NameToLayer("SongWave");
        LineRenderer line = song.AddComponent<LineRenderer>();
        // Rests lie just above y = 0 (the Silence height once trimmed); notes at 1 and 2; x is stretched twice.
        Vector3[] melody = { new Vector3(0, 0.05f, 0), new Vector3(0.5f, 0.03f, 0), new Vector3(1, 0.05f, 0),
            new Vector3(1, 1, 0), new Vector3(1.5f, 1.02f, 0), new Vector3(2, 1, 0), new Vector3(2, 2, 0), new Vector3(3, 2, 0),
            new Vector3(3, 0.05f, 0), new Vector3(4, 0.02f, 0), new Vector3(4, 1, 0), new Vector3(5, 1, 0) };
        line.positionCount = melody.Length;
        for (int i = 0; i < melody.Length; i++)
            line.SetPosition(i, melody[i]);
        song.AddComponent<EdgeCollider2D>();
        song.AddComponent<SongScroll>().speed = 2;
        Shape shape = song.AddComponent<Shape>();
        shape.verticalTrim = 0.1f;
        shape.stretchFactor = new Vector2(2, 1);
        shape.simplification = 0.05f;
        shape.attachToPosition = true;

        GameObject minigame = Make("MiniGame", -4, -1);
        MiniGame game = minigame.AddComponent<MiniGame>();
        game.song = Engine.Prefab(song);
        game.songRange = Engine.Prefab(Make("SongRange"));
        game.songRange.AddComponent<SongRange>();
        game.songOffset = new Vector3(1, 0, 0);
        game.songDifficulty = 2;
        minigame.AddComponent<GuidePointer>();
        minigame.AddComponent<AudioSource>();
        Make("Silence", 0, 0, minigame.transform);
        Make("Particles", 0, 0, minigame.transform).AddComponent<ParticleSystem>();
        return Engine.Prefab(minigame);
    }

    static void Branch(string name, float x, float y)
    {
        GameObject branch = Make(name, x, y);
        branch.AddComponent<SpriteRenderer>();
        branch.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.3f);
        branch.AddComponent<Branch>().offset = new Vector2(0, 1);
    }

    static void Bird(string name, float x, float y)
    {
        GameObject bird = Make(name, x, y);
        bird.AddComponent<SpriteRenderer>();
        bird.AddComponent<BoxCollider2D>();
        bird.AddComponent<Birb>().loud = 1.5f;
    }

    static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.localPosition = new Vector3(x, y, 0);
        return made;
    }

    static Text Label(string name, string text, float x, float y, Transform parent)
    {
        Text label = Make(name, x, y, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>A button whose click runs the handler that the scene wires to its script.</summary>
    static T Button<T>(string name, float x, float y, Func<T, Action> handler, Transform parent = null) where T : Component
    {
        GameObject made = Make(name, x, y, parent);
        made.AddComponent<Image>();
        made.AddComponent<Button>();
        T script = made.AddComponent<T>();
        made.AddComponent<ClickHandler>().onClick = handler(script);
        return script;
    }
}

/// <summary>The click wiring that a scene file gives a button.</summary>
public class ClickHandler : MonoBehaviour
{
    public Action onClick;
}

/// <summary>Moves the song left at a steady speed, as the song's animation does in the game.</summary>
public class SongScroll : MonoBehaviour
{
    public float speed;

    void Update() => transform.Translate(new Vector3(-speed * Time.deltaTime, 0, 0));
}
