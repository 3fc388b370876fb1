/*
 * Shows a hover label chosen by this GameObject's name, and opens or closes answer panels by
 * setting CanvasGroup alpha, interactable and blocksRaycasts together. Start looks up the panels
 * by scene object name, replacing Inspector values, so those objects must exist and be active when
 * Start runs.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class ShowText : MonoBehaviour , IPointerEnterHandler, IPointerExitHandler
{
    public TextMeshProUGUI ShowingText;
    //答案頁面
    public CanvasGroup ListeningAnswerPanel;
    public CanvasGroup GrammarAnswerPanel;

    public void OnPointerEnter(PointerEventData eventData)
    {   

        // Names not listed leave the label unchanged on enter, while exit always clears it.
        if(gameObject.name == "AnsButton" || gameObject.name == "GAnsButton"){
            ShowingText.text = "Show Answer";
        }else if(gameObject.name == "PlayButton"){
            ShowingText.text = "Play";
        }else if(gameObject.name == "StopButton"){
            ShowingText.text = "Pause";
        }else if(gameObject.name == "AudioButton"){
            ShowingText.text = "Volume";
        }else if(gameObject.name == "CloseButton"){
            ShowingText.text = "Close";
        }else if(gameObject.name == "MenuButton"){
            ShowingText.text = "Title";
        }else if(gameObject.name == "ExitButton"){
            ShowingText.text = "Quit";
        }
    }
    public void OnPointerExit(PointerEventData eventData)
    {   
        ShowingText.text = null;
    }

    //Listening按鈕打開與關閉答案(color.a調整了，無法回復所以改使用canvas)
    private void Start(){

        ListeningAnswerPanel = GameObject.Find("ListeningAnswer").GetComponent<CanvasGroup>();
        // Only the grammar answer button looks up the grammar panel; on other objects
        // GrammarAnswerPanel keeps its Inspector value.
        if(gameObject.name == "GAnsButton"){
        GrammarAnswerPanel = GameObject.Find("GrammarAnswer").GetComponent<CanvasGroup>();
        }
    }
    
    /// <summary>
    /// OpenLAP and CloseLAP are separate calls with no stored flag, unlike the grammar toggle
    /// below.
    /// </summary>
    public void OpenLAP(){
        ListeningAnswerPanel.alpha = 1;
        ListeningAnswerPanel.interactable = true; 
        ListeningAnswerPanel.blocksRaycasts = true;
    }
    public void CloseLAP(){
        ListeningAnswerPanel.alpha = 0;
        ListeningAnswerPanel.interactable = false; 
        ListeningAnswerPanel.blocksRaycasts = false;
    }

    //grammarques Panel開關
    public void GAP(){
        // GAPisOpen starts false, so the first GAP call opens the panel; the flag belongs to this
        // component only, not to other buttons sharing the panel.
        if(!GAPisOpen){
            OpenGAP();
            GAPisOpen = true;
        }else if(GAPisOpen){
            CloseGAP();
            GAPisOpen = false;
        }
    }

    private void OpenGAP(){
        GrammarAnswerPanel.alpha = 1;
        GrammarAnswerPanel.interactable = true; 
        GrammarAnswerPanel.blocksRaycasts = true;
    }
    private void CloseGAP(){
        GrammarAnswerPanel.alpha = 0;
        GrammarAnswerPanel.interactable = false; 
        GrammarAnswerPanel.blocksRaycasts = false;
    }
    private bool GAPisOpen;
}
