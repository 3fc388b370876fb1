// Stand-in for the Unity engine's modules (UI, Events, EventSystems, Audio, SceneManagement) and for TMPro:
// not the engine, only the members that src/ calls and what the host in example/ needs to drive them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (var call in calls.ToArray()) call(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) { foreach (var call in calls.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    public class Button : Component, IPointerClickHandler
    {
        public UnityEvent onClick = new UnityEvent();
        public void OnPointerClick(PointerEventData eventData) => onClick.Invoke();
    }

    public class ToggleGroup : Component { }

    public class Toggle : Component, IPointerClickHandler
    {
        public ToggleGroup group;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        bool on;
        /// <summary>Turning a grouped toggle on turns the others of its group off first.</summary>
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (on && group != null)
                    foreach (var t in Engine.Components().OfType<Toggle>()) if (t != this && t.group == group) t.isOn = false;
                onValueChanged.Invoke(on);
            }
        }
        // A click on a grouped toggle that is on leaves it on.
        public void OnPointerClick(PointerEventData eventData) => isOn = group != null || !on;
    }

    public class Slider : Component
    {
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        float v;
        public float value { get => v; set { if (v == value) return; v = value; onValueChanged.Invoke(v); } }
    }

    public class Image : Component
    {
        public Color color;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> exposed = new Dictionary<string, float>();
        public AudioMixer(params string[] exposedParameters) { foreach (var p in exposedParameters) exposed[p] = 0; }
        /// <summary>Sets only an exposed parameter; false for any other.</summary>
        public bool SetFloat(string name, float value)
        {
            if (!exposed.ContainsKey(name)) return false;
            exposed[name] = value;
            Engine.Report($"mixer {name} {value}");
            return true;
        }
        public bool GetFloat(string name, out float value) => exposed.TryGetValue(name, out value);
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>A scene loads at the start of the next frame, as in the engine.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.next = sceneName;
        public static void LoadScene(int sceneBuildIndex) => Engine.next = Engine.scenes[sceneBuildIndex];
    }
}

namespace TMPro
{
    public enum FontStyles { Normal = 0, Underline = 4 }

    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
        public UnityEngine.Color color;
        public FontStyles fontStyle;
        public bool enableWordWrapping;
    }
}
