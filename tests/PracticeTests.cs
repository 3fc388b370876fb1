using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PracticeTests
{
    [Fact]
    public void ChoosingAnOptionTurnsItRedAndTheOtherBlue()
    {
        var go = new GameObject("Practice");
        var group = go.AddComponent<ToggleGroup>();
        var practice = go.AddComponent<PracticeTextToggle>();
        practice.Toggle1 = new GameObject("Toggle1").AddComponent<Toggle>();
        practice.Toggle2 = new GameObject("Toggle2").AddComponent<Toggle>();
        practice.Option1 = practice.Toggle1.gameObject.AddComponent<TextMeshProUGUI>();
        practice.Option2 = practice.Toggle2.gameObject.AddComponent<TextMeshProUGUI>();
        practice.Toggle1.group = practice.Toggle2.group = group;
        practice.Toggle1.onValueChanged.AddListener(on => practice.CheckToggle());
        practice.Toggle1.isOn = true;
        practice.Toggle2.isOn = true;
        Assert.Equal("#7391B7FF", practice.Option1.color.ToString());
        Assert.Equal("#FF0000FF", practice.Option2.color.ToString());
    }
}
