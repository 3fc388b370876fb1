/*
 * Recolors two option labels: red when their toggle is on, otherwise the color parsed from the hex
 * string #7391B7. Listeners on chooseToggle run before any recoloring.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;

public class PracticeTextToggle : MonoBehaviour
{
    [Header("Toggle選項")]
    public Toggle Toggle1;
    [Header("Toggle選項")]
    public Toggle Toggle2;
    [Header("選項文字")]
    public TextMeshProUGUI Option1;
    [Header("選項文字")]
    public TextMeshProUGUI Option2;

    [SerializeField] public UnityEvent chooseToggle = new UnityEvent();
    Color redC =new Color(1f,0f,0f,1f);

    public void CheckToggle(){
        chooseToggle.Invoke();
        if(Toggle1.isOn)
        {
            Option1.color = redC;
        }else if(Toggle1.isOn==false && ColorUtility.TryParseHtmlString("#7391B7", out Color outline)){
            Option1.color = outline;
        }
        if(Toggle2.isOn)
        {
            Option2.color = redC;
        }else if(Toggle2.isOn==false && ColorUtility.TryParseHtmlString("#7391B7", out Color outline2)){
            Option2.color = outline2;
        }
    }
}
