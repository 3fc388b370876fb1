/*
 * Plays a listening clip with play, pause and stop controls, and lets the user cycle two separate
 * answer labels through blank, a and b. Start subscribes StopPlay to the UnitSystem page-change
 * event, so the clip stops when the page changes.
 */
using System.Collections;
using UnityEngine;
using TMPro;

public class PlayAudio_Listening_Unit3 : MonoBehaviour
{
    [Header("Listening音檔")]
    public AudioClip Listening;
    public AudioSource ListeningAudio;

    /// <summary>
    /// state drives Answer1 and state2 drives Answer2, so clicking one label never moves the other;
    /// each goes 0 blank, 1 a, 2 b, then back to 0.
    /// </summary>
    int  state;
    int state2;
    public TextMeshProUGUI Answer1,Answer2;


    private void Start(){
        MonoSingleton<UnitSystem>.Instance.changePage.AddListener(StopPlay);
    }
    //點按播放Listening音檔
    public void ClickPlay()
    {
        ListeningAudio.clip = Listening;
        ListeningAudio.Play();
    	StartCoroutine(Wait(ListeningAudio.clip.length));       
    }

    //文字切換
    public void ChooseListeningAnswer1() {
        if(state == 0){
            state = 1;
            Answer1.text = "a";
        }else if(state==1){
            state = 2;
            Answer1.text = "b";
        }else if(state==2){
            state = 0;
            Answer1.text = "";
        }
    }  
    public void ChooseListeningAnswer2() {
        if(state2 == 0){
            state2 = 1;
            Answer2.text = "a";
        }else if(state2==1){
            state2 = 2;
            Answer2.text = "b";
        }else if(state2==2){
            state2 = 0;
            Answer2.text = "";
        }
    }  
    //播放Listening語音全文
    public void FullPlay()
    {
        ListeningAudio.clip = Listening;
        ListeningAudio.Play();
    }
    //停止語音功能
    public void StopPlay()
    {
        ListeningAudio.Stop();
    }
    //暫停語音功能
    public void PausePlay()
    {
        ListeningAudio.Pause();
    }
    private static IEnumerator Wait(float time)
    {
        yield return new WaitForSeconds(time);
    }

}
