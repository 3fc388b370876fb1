using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The jobs of ../shared/JOBS.md, each run through the host's scenes on a person's actions.</summary>
public class JobTests
{
    // A fresh start, as a new process would have it.
    static string Run(params string[] actions)
    {
        Time.timeScale = 1;
        Application.quit = false;
        Cursor.texture = null;
        SystemButton.SysPanelisOpen = false;
        var output = new StringWriter();
        Host.Out = output;
        Host.Start();
        foreach (var action in actions) Host.Do(action);
        return output.ToString();
    }

    static void InOrder(string output, params string[] parts)
    {
        int at = 0;
        foreach (var part in parts)
        {
            int found = output.IndexOf(part, at);
            Assert.True(found >= 0, $"'{part}' after position {at} in:\n{output}");
            at = found + part.Length;
        }
    }

    const string Blue = "color #00FFFFFF", Yellow = "color #FFCC00FF";

    [Fact]
    public void UnitButtonLoadsTheSceneAfterTheMenu() => InOrder(Run("click Unit06"), "scene Menu", "scene Unit06");

    [Theory]
    [InlineData("click ExitButton")]
    [InlineData("click QuitButton")]
    [InlineData("click Unit3;click SystemButton;click ExitButton")]
    public void ExitButtonsQuit(string actions)
    {
        Assert.Contains("application quits", Run(actions.Split(';')));
        Assert.True(Application.quit);
    }

    [Theory]
    [InlineData("click Unit3;click SystemButton;click MenuButton")]
    [InlineData("click Unit3;click TitleButton")]
    public void TitleButtonsLoadTheMenu(string actions) => InOrder(Run(actions.Split(';')), "scene Unit3", "scene Menu");

    [Fact]
    public void PageToggleShowsItsPanelStopsAudioAndClosesTheSystemPanel()
    {
        var output = Run("click Unit3", "click PlayButton", "click SystemButton", "click StoryToggle",
            "show Vocabulary", "show Story", "show SystemPanel", "click SystemButton", "show SystemPanel");
        InOrder(output, "Audio playing FlashCard", "Audio stopped FlashCard", "Vocabulary alpha 0 interactable False raycasts False",
            "Story alpha 1 interactable True raycasts True", "SystemPanel alpha 0", "SystemPanel alpha 1");
    }

    [Fact]
    public void SecondUnitSceneHasItsOwnUnitSystem()
    {
        var output = Run("click Unit3", "click TitleButton", "click Unit06", "click PlayButton", "click StoryToggle", "show Story");
        InOrder(output, "scene Unit06", "Audio playing FlashCard", "Audio stopped FlashCard", "Story alpha 1");
    }

    [Fact]
    public void SystemButtonOpensAndClosesThePanel()
    {
        var output = Run("click Unit3", "click SystemButton", "show SystemPanel", "click SystemButton", "show SystemPanel");
        InOrder(output, "SystemPanel alpha 1 interactable True raycasts True", "SystemPanel alpha 0 interactable False raycasts False");
    }

    [Fact]
    public void VolumeSliderShowsByPageAndSetsTheMixer()
    {
        var output = Run("click Unit3", "click AudioButton", "show AudioSlider", "slide AudioSlider -20", "click AudioButton",
            "show AudioSlider", "click ListeningToggle", "click Listening/AudioButton", "show Listening/AudioSlider");
        InOrder(output, "AudioSlider value 0 at (1075, -100, 0)", "mixer volume -20", "AudioSlider inactive",
            "AudioSlider value 0 at (1075, -225, 0)");
    }

    [Fact]
    public void CursorFollowsTheTagUnderThePointer()
    {
        var output = Run("hover Unit3", "leave Unit3", "click Unit3", "hover Card1", "hover VocabularyToggle");
        InOrder(output, "cursor Cursor_Normal", "cursor Cursor_Button", "cursor Cursor_Normal", "scene Unit3", "cursor Cursor_Speak");
        Assert.Equal("Cursor_Speak", Cursor.texture.name);
    }

    [Fact]
    public void HoverCaptionsByButtonName()
    {
        var output = Run("click Unit3", "hover PlayButton", "show Caption", "hover StopButton", "show Caption",
            "hover AudioButton", "show Caption", "click SystemButton", "hover MenuButton", "show Caption",
            "hover ExitButton", "show Caption", "click PracticeToggle", "hover GAnsButton", "show Caption",
            "click ListeningToggle", "hover AnsButton", "click AnsButton", "hover CloseButton", "show Caption",
            "hover Listening/ResetButton", "show Caption", "leave Listening/ResetButton", "show Caption");
        InOrder(output, "\"Play\"", "\"Pause\"", "\"Volume\"", "\"Title\"", "\"Quit\"", "\"Show Answer\"", "\"Close\"", "\"Close\"",
            "Caption text \"\"");
    }

    [Fact]
    public void AnswerButtonsOpenAndCloseTheirPanels()
    {
        var output = Run("click Unit3", "click ListeningToggle", "click AnsButton", "show ListeningAnswer", "click CloseButton",
            "show ListeningAnswer", "click PracticeToggle", "click GAnsButton", "show GrammarAnswer", "click GAnsButton", "show GrammarAnswer");
        InOrder(output, "ListeningAnswer alpha 1", "ListeningAnswer alpha 0", "GrammarAnswer alpha 1", "GrammarAnswer alpha 0");
    }

    [Fact]
    public void FlashCardsLightForTheirWordsAndFullPlayPausesAndResumes()
    {
        var output = Run("click Unit3", "click StopButton", "click PlayButton", "click StopButton", "click ResetButton",
            "click PlayButton", "wait 0.6", "show Card1", "click ResetButton", "click Card1", "show Card1", "wait 1.1", "show Card1",
            "click PlayButton", "wait 0.6", "show Card1", "show Card2", "click StopButton", "wait 5", "show Card1",
            "click PlayButton", "wait 1", "show Card1", "show Card2", "click ResetButton", "show Card2");
        InOrder(output, "Audio paused ", "Audio playing FlashCard", "Audio paused FlashCard", "Audio stopped FlashCard",
            "Audio playing FlashCard", "Card1 " + Blue, "Audio stopped FlashCard", "Audio playing apple", "Card1 " + Blue, "Card1 " + Yellow,
            "Audio playing FlashCard", "Card1 " + Blue, "Card2 " + Yellow, "Audio paused FlashCard", "Card1 " + Blue,
            "Audio playing FlashCard", "Card1 " + Yellow, "Card2 " + Blue, "Audio stopped FlashCard", "Card2 " + Yellow);
    }

    [Fact]
    public void StoryHighlightsEachSentenceAndFullPlayRestartsAfterAnotherPagesPause()
    {
        const string red = "color #FF0000FF Underline", black = "color #000000FF Normal";
        var output = Run("click Unit3", "click StoryToggle", "click Story/StopButton", "click Story/PlayButton", "click Story/ResetButton",
            "click VocabularyToggle", "click PlayButton", "click StopButton", "click StoryToggle",
            "click Story/PlayButton", "wait 1.5", "show Story/Sentence1/Text", "click Story/StopButton", "wait 5",
            "click Story/PlayButton", "wait 2", "show Story/Sentence1/Text", "show Story/Sentence2/Text",
            "click Story/ResetButton", "show Story/Sentence2/Text", "click Story/Sentence3", "show Story/Sentence3/Text",
            "wait 1.6", "show Story/Sentence3/Text", "click Story/PlayButton", "click Story/StopButton", "click Story/ResetButton",
            "click Story/PlayButton", "wait 1.5", "show Story/Sentence1/Text");
        InOrder(output, "Audio paused ", "Audio playing StoryTime", "Audio stopped StoryTime", "Audio playing FlashCard",
            "Audio playing StoryTime", "Text text \"Tom has a red ball.\" " + red, "Audio paused StoryTime",
            "Audio playing StoryTime", "Tom has a red ball.\" " + black, "Text text \"He throws it to his dog.\" " + red,
            "Audio stopped StoryTime", "dog.\" " + black, "Audio playing They are happy.", "happy.\" " + red, "happy.\" " + black,
            "Audio paused StoryTime", "Audio stopped StoryTime", "Audio playing StoryTime", "ball.\" " + red);
    }

    [Fact]
    public void SentenceStaysRedForItsLengthEvenAfterAPause()
    {
        var output = Run("click Unit3", "click PlayButton", "click StopButton", "click SentencesToggle", "click Sentence1",
            "show Sentences/Sentence1/Text", "wait 1.9", "show Sentences/Sentence1/Text", "wait 0.2", "show Sentences/Sentence1/Text");
        InOrder(output, "Audio playing I like apples.", "color #FF0000FF", "color #FF0000FF", "color #000000FF");
    }

    [Fact]
    public void PracticePlaysAndColoursTheChosenOption()
    {
        var output = Run("click STEP4", "click PracticeToggle", "click Practice/PlayButton", "click Practice/ResetButton",
            "click Option1", "show Option1", "show Option2", "click Option2", "show Option1", "show Option2");
        InOrder(output, "Audio playing Practice", "Audio stopped Practice", "Option1 on text \"He is a student.\" color #FF0000FF",
            "Option2 off text \"He is a teacher.\" color #7391B7FF", "Option1 off text \"He is a student.\" color #7391B7FF",
            "Option2 on text \"He is a teacher.\" color #FF0000FF");
    }

    [Theory]
    [InlineData("STEP4", "Answer", "a;b;")]
    [InlineData("Unit06", "Answer", "a;b;c;")]
    [InlineData("Unit3", "Answer1", "a;b;")]
    [InlineData("Unit3", "Answer2", "a;b;")]
    public void ListeningPlaysAndEachAnswerCycles(string unit, string answer, string cycle)
    {
        var actions = new List<string> { "click " + unit, "click ListeningToggle",
            "click ListenButton", "click Listening/StopButton", "click Listening/PlayButton", "click Listening/ResetButton" };
        var expected = new List<string> { "Audio playing Listening", "Audio paused Listening",
            "Audio playing Listening", "Audio stopped Listening" };
        foreach (var label in cycle.Split(';'))
        {
            actions.AddRange(new[] { "click " + answer, "show " + answer });
            expected.Add($"{answer} text \"{label}\"");
        }
        InOrder(Run(actions.ToArray()), expected.ToArray());
    }

    [Fact]
    public void LongTextWrapsFromTheStart() => Assert.Contains(" wrapped", Run("click Unit3", "click PracticeToggle", "show Question"));
}
