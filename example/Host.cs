// The start: does the Unity editor's and player's part for the scripts of src/, on the stand-in engine in
// stubs/, and no more. It builds each scene in code as its scene file would hold it, sets the fields an editor
// would set, wires each button to the method its name tells of, runs frames and passes a person's actions.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Host
{
    public static readonly string[] Scenes = { "Menu", "Unit3", "Unit06", "STEP4" };
    public static TextWriter Out = Console.Out;

    // The project's assets: the mixer exposing "volume", and the recordings with their lengths in seconds.
    static readonly AudioMixer mixer = new AudioMixer("volume") { name = "Mixer" };
    static readonly (string, float)[] Words = { ("apple", 1f), ("banana", 1.5f), ("cat", 1f) };
    static readonly (string, float)[] Sentences = { ("I like apples.", 2f), ("She has a cat.", 2f) };
    static readonly (string, float)[] Story = { ("Tom has a red ball.", 2f), ("He throws it to his dog.", 2.5f), ("They are happy.", 1.5f) };
    static readonly Color Black = new Color(0, 0, 0, 1), Yellow = new Color(1, 0.8f, 0, 1);
    static TextMeshProUGUI caption;

    public static void Main()
    {
        Start();
        for (string line; !Application.quit && (line = Console.ReadLine()) != null;) Do(line);
    }

    public static void Start()
    {
        Engine.scenes = Scenes;
        Engine.build = Build;
        Engine.report = what => Out.WriteLine(what);
        SceneManager.LoadScene(0);
        Engine.Step(0);
    }

    /// <summary>One action of a person: click, hover, leave or slide an object, wait, or show an object.</summary>
    public static void Do(string line)
    {
        var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            if (a.Length == 0) return;
            if (a[0] == "wait") { Engine.Step(float.Parse(a[1], CultureInfo.InvariantCulture)); return; }
            var go = a.Length > 1 ? Find(a[1]) : null;
            if (go == null) { Out.WriteLine($"no {(a.Length > 1 ? a[1] : "name")} in scene {Engine.scene}"); return; }
            var data = new PointerEventData();
            if (a[0] == "show") Show(go);
            else if (!Reachable(go.transform)) Out.WriteLine(a[1] + " is hidden");
            else if (a[0] == "click") foreach (var h in go.GetComponents<IPointerClickHandler>()) h.OnPointerClick(data);
            else if (a[0] == "hover") foreach (var h in go.GetComponents<IPointerEnterHandler>()) h.OnPointerEnter(data);
            else if (a[0] == "leave") foreach (var h in go.GetComponents<IPointerExitHandler>()) h.OnPointerExit(data);
            else if (a[0] == "slide") go.GetComponent<Slider>().value = float.Parse(a[2], CultureInfo.InvariantCulture);
            else Out.WriteLine("actions: click, hover, leave, slide NAME VALUE, wait SECONDS, show NAME");
            Engine.Step(0);
        }
        catch (Exception e)
        {
            Out.WriteLine("error: " + (e.InnerException ?? e).Message);
        }
    }

    /// <summary>An object by name, or by a path whose names stand in order among its parents (Story/PlayButton).</summary>
    public static GameObject Find(string path)
    {
        var names = path.Split('/');
        return Engine.objects.FirstOrDefault(o =>
        {
            int i = names.Length - 1;
            if (o.name != names[i]) return false;
            for (var t = o.transform.parent; t != null && i > 0; t = t.parent) if (t.name == names[i - 1]) i--;
            return i == 0;
        });
    }

    // A pointer reaches only what is active and under no panel that lets rays through.
    static bool Reachable(Transform t) =>
        t == null || (t.gameObject.activeSelf && t.GetComponent<CanvasGroup>()?.blocksRaycasts != false && Reachable(t.parent));

    static void Show(GameObject go)
    {
        var s = go.name + (go.activeSelf ? "" : " inactive");
        foreach (var c in go.GetComponents<Component>())
            s += c switch
            {
                TextMeshProUGUI t => $" text \"{t.text}\" color {t.color} {t.fontStyle}{(t.enableWordWrapping ? " wrapped" : "")}",
                Image i => $" color {i.color}",
                CanvasGroup g => $" alpha {g.alpha} interactable {g.interactable} raycasts {g.blocksRaycasts}",
                Toggle t => t.isOn ? " on" : " off",
                Slider l => $" value {l.value} at {l.transform.localPosition}",
                AudioSource a => $" {a.clip?.name} {a.state}",
                _ => ""
            };
        Out.WriteLine(s);
    }

    static void Build(string scene)
    {
        var canvas = new GameObject("Canvas").transform;
        caption = null;
        if (scene == "Menu")
        {
            var select = Add<SelectUnit>("Units", canvas);
            select.Units = Scenes.Skip(1).Select(name => MakeButton(name, canvas)).ToArray();
            Wire<QuitButton>("ExitButton", canvas, q => q.QuitApp);
            MakeButton("QuitButton", canvas, select.QuitApp);
            return;
        }
        var audio = Add<AudioSource>("Audio", canvas);
        caption = Add<TextMeshProUGUI>("Caption", canvas);
        var unit = Add<UnitSystem>("UnitSystem", canvas);
        MakeButton("TitleButton", canvas, unit.BackToTitle);
        var systemPanel = Hide(Add<CanvasGroup>("SystemPanel", canvas));
        unit.SysBut = Wire<SystemButton>("SystemButton", canvas, s => s.ShowSysPanel);
        unit.SysBut.SystemPanel = systemPanel;
        Wire<MenuButton>("MenuButton", systemPanel.transform, m => m.BackToTitle);
        Wire<MenuButton>("ExitButton", systemPanel.transform, m => m.QuinGame);
        var answer = Hide(Add<CanvasGroup>("ListeningAnswer", canvas));
        Hide(Add<CanvasGroup>("GrammarAnswer", canvas));

        var pages = Add<ToggleGroup>("Pages", canvas);
        string[] names = { "Vocabulary", "Sentences", "Story", "Practice", "Listening" };
        unit.Panel = names.Select((name, i) => i == 0 ? Add<CanvasGroup>(name, canvas) : Hide(Add<CanvasGroup>(name, canvas))).ToArray();
        unit.UnitPage = names.Select((name, i) => MakeToggle(name + "Toggle", canvas, pages, i == 0, unit.ChangePage)).ToArray();
        var bars = unit.Panel.Select(p =>
        {
            var bar = new GameObject("Toolbar").transform;
            bar.parent = p.transform;
            var slider = Add<Slider>("AudioSlider", bar);
            slider.gameObject.SetActive(false);
            var control = Wire<AudioControl>("AudioButton", bar, c => c.OpenAudioControl);
            control.audioMixer = mixer;
            control.AudioSlider = slider;
            slider.onValueChanged.AddListener(control.SetVolume);
            return bar;
        }).ToArray();

        var vocabulary = unit.Panel[0].gameObject.AddComponent<PlayAudio_Vocabulary>();
        vocabulary.FlashCardAudio = audio;
        vocabulary.WaitTime = 0.5f;
        vocabulary.FlashCard = Clip("FlashCard", vocabulary.WaitTime + Words.Sum(w => w.Item2));
        vocabulary.Vocabulary = Lines(unit.Panel[0], "Card", Words, (go, text, clip) =>
        {
            var card = go.AddComponent<VocClickPlay>();
            card.BlockColor = go.AddComponent<Image>();
            card.BlockColor.color = Yellow;
            card.FlashCard = clip;
            card.FlashCardAudio = audio;
            return card.ClickPlay;
        });
        Controls(bars[0], vocabulary.FullPlay, vocabulary.PausePlay, vocabulary.StopPlay);

        Lines(unit.Panel[1], "Sentence", Sentences, (go, text, clip) =>
        {
            var sentence = go.AddComponent<SentenceClickPlay>();
            sentence.SenText = text;
            sentence.Sentences = clip;
            sentence.SentencesAudio = audio;
            return sentence.ClickPlay;
        });

        var story = unit.Panel[2].gameObject.AddComponent<PlayAudio_StoryTime>();
        story.StoryTimeAudio = audio;
        story.WaitTime = 1;
        story.StoryTime = Clip("StoryTime", story.WaitTime + Story.Sum(s => s.Item2));
        story.StorySen = Lines(unit.Panel[2], "Sentence", Story, (go, text, clip) =>
        {
            var sentence = go.AddComponent<StoryClickPlay>();
            sentence.StoryText = text;
            sentence.StoryTime = clip;
            sentence.StoryTimeAudio = audio;
            return sentence.ClickPlay;
        });
        Controls(bars[2], story.FullPlay, story.PausePlay, story.StopPlay);

        var practicePage = unit.Panel[3].transform;
        var question = Add<TextMeshProUGUI>("Question", practicePage);
        question.text = "Listen and choose the sentence that you hear in the recording of this practice.";
        question.gameObject.AddComponent<TextMeshPro_Wrap>()._wrapText = question;
        var practice = practicePage.gameObject.AddComponent<PracticeTextToggle>();
        var options = practicePage.gameObject.AddComponent<ToggleGroup>();
        practice.Toggle1 = MakeToggle("Option1", practicePage, options, false, practice.CheckToggle);
        practice.Toggle2 = MakeToggle("Option2", practicePage, options, false, practice.CheckToggle);
        practice.Option1 = Text(practice.Toggle1.gameObject, "He is a student.");
        practice.Option2 = Text(practice.Toggle2.gameObject, "He is a teacher.");
        Wire<ShowText>("GAnsButton", practicePage, s => s.GAP);

        var listening = unit.Panel[4].gameObject;
        Wire<ShowText>("AnsButton", listening.transform, s => s.OpenLAP);
        Wire<ShowText>("CloseButton", answer.transform, s => s.CloseLAP);
        var recording = Clip("Listening", 6);
        if (scene == "Unit3")
        {
            var player = listening.AddComponent<PlayAudio_Listening_Unit3>();
            (player.Listening, player.ListeningAudio) = (recording, audio);
            player.Answer1 = Text(MakeButton("Answer1", listening.transform, player.ChooseListeningAnswer1).gameObject, "");
            player.Answer2 = Text(MakeButton("Answer2", listening.transform, player.ChooseListeningAnswer2).gameObject, "");
            Controls(bars[4], player.FullPlay, player.PausePlay, player.StopPlay, player.ClickPlay);
        }
        else if (scene == "Unit06")
        {
            var player = listening.AddComponent<PlayAudio_Listening_Unit06>();
            (player.Listening, player.ListeningAudio) = (recording, audio);
            player.Answer = Text(MakeButton("Answer", listening.transform, player.ChooseListeningAnswer).gameObject, "");
            Controls(bars[4], player.FullPlay, player.PausePlay, player.StopPlay, player.ClickPlay);
        }
        else
        {
            var player = listening.AddComponent<PlayAudio_Listening_STEP4>();
            (player.Listening, player.ListeningAudio) = (recording, audio);
            player.Answer = Text(MakeButton("Answer", listening.transform, player.ChooseListeningAnswer).gameObject, "");
            Controls(bars[4], player.FullPlay, player.PausePlay, player.StopPlay, player.ClickPlay);
            var step4 = practicePage.gameObject.AddComponent<PlayAudio_Practice_STEP4>();
            (step4.Practice, step4.PracticeAudio) = (Clip("Practice", 4), audio);
            Controls(bars[3], step4.FullPlay, null, step4.StopPlay);
        }
    }

    static T Add<T>(string name, Transform parent) where T : Component, new()
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        return go.AddComponent<T>();
    }

    static CanvasGroup Hide(CanvasGroup panel)
    {
        panel.alpha = 0;
        panel.interactable = panel.blocksRaycasts = false;
        return panel;
    }

    static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);

    static TextMeshProUGUI Text(GameObject go, string text)
    {
        var t = go.AddComponent<TextMeshProUGUI>();
        t.text = text;
        t.color = Black;
        return t;
    }

    // A button with the cursor for its tag and, in a unit, the hover caption for its name.
    static Button MakeButton(string name, Transform parent, UnityAction call = null, string tag = "Button")
    {
        var button = Add<Button>(name, parent);
        if (call != null) button.onClick.AddListener(call);
        button.gameObject.tag = tag;
        button.gameObject.AddComponent<CursorChange>();
        if (caption != null) button.gameObject.AddComponent<ShowText>().ShowingText = caption;
        return button;
    }

    // A button whose own script T holds the method that it calls.
    static T Wire<T>(string name, Transform parent, Func<T, UnityAction> method) where T : Component, new()
    {
        var button = MakeButton(name, parent);
        var script = button.GetComponent<T>() ?? button.gameObject.AddComponent<T>();
        button.onClick.AddListener(method(script));
        return script;
    }

    static Toggle MakeToggle(string name, Transform parent, ToggleGroup group, bool on, UnityAction call)
    {
        var toggle = Add<Toggle>(name, parent);
        toggle.group = group;
        toggle.isOn = on;
        toggle.onValueChanged.AddListener(value => call());
        toggle.gameObject.AddComponent<CursorChange>();
        return toggle;
    }

    // Full play, pause, stop and, on the listening page, play.
    static void Controls(Transform bar, UnityAction full, UnityAction pause, UnityAction stop, UnityAction play = null)
    {
        MakeButton("PlayButton", bar, full);
        if (pause != null) MakeButton("StopButton", bar, pause);
        MakeButton("ResetButton", bar, stop);
        if (play != null) MakeButton("ListenButton", bar, play, "Speak");
    }

    // A speaking line a recording: a button tagged "Speak" whose first child holds the text.
    static GameObject[] Lines(CanvasGroup page, string prefix, (string, float)[] lines, Func<GameObject, TextMeshProUGUI, AudioClip, UnityAction> play)
    {
        return lines.Select((line, i) =>
        {
            var go = MakeButton(prefix + (i + 1), page.transform, null, "Speak").gameObject;
            var text = Text(new GameObject("Text"), line.Item1);
            text.transform.parent = go.transform;
            go.GetComponent<Button>().onClick.AddListener(play(go, text, Clip(line.Item1, line.Item2)));
            return go;
        }).ToArray();
    }
}
