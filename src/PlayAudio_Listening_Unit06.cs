/*
 * Plays a listening clip with play, pause and stop controls, and steps an answer label through a
 * four-step letter cycle on each click. Start subscribes StopPlay to the UnitSystem page-change
 * event, so changing pages stops the audio.
 */
using System.Collections;
using UnityEngine;
using TMPro;

public class PlayAudio_Listening_Unit06 : MonoBehaviour
{
    [Header("Listening音檔")]
    public AudioClip Listening;
    public AudioSource ListeningAudio;

    /// <summary>
    /// Answer cycle position: 0 is blank, then 1 shows a, 2 shows b and 3 shows c; a click at 3
    /// goes back to 0 and clears the text.
    /// </summary>
    int state;
    public TextMeshProUGUI Answer;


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
    public void ChooseListeningAnswer() {
        if(state == 0){
            state = 1;
            Answer.text = "a";
        }else if(state==1){
            state = 2;
            Answer.text = "b";
        }else if(state==2){
            state = 3;
            Answer.text = "c";
        }else if(state==3){
            state = 0;
            Answer.text = "";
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
