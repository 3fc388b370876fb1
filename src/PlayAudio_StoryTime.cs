/*
 * Plays the whole story clip while highlighting each sentence in turn, and pauses by setting
 * Time.timeScale to 0. A coroutine waits WaitTime, then walks StorySen in order, marking each
 * sentence's first-child text red and underlined for its own clip length. The waits use scaled
 * time, so a pause also freezes the highlighting.
 */
using System.Collections;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;

public class PlayAudio_StoryTime : MonoBehaviour
{   
    [Header("StoryTime")]
    public GameObject[] StorySen;

    [Header("Story Time音檔")]
    public AudioClip StoryTime;
    public AudioSource StoryTimeAudio;
    /// <summary>
    /// Seconds of scaled time before the first sentence is highlighted.
    /// </summary>
    public float WaitTime;

    Color red =new Color(1f,0f,0f,1f);
    Color black =new Color(0f,0f,0f,1f);

    private void Start(){
        MonoSingleton<UnitSystem>.Instance.changePage.AddListener(StopPlay);
    }
    //全池播放Story Time語音時Text隨著播放做變化
    IEnumerator FullAudioPlaying()
    {
        yield return new WaitForSeconds(WaitTime);
    for (int i = 0; i < StorySen.Length; i++)
    {
        StorySen[i].transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().color = red;
        StorySen[i].transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().fontStyle = FontStyles.Underline;
        // Each entry needs a StoryClickPlay with a clip; its length sets how long that sentence
        // stays highlighted, so a 2.5 s clip keeps it red for 2.5 s.
        yield return new WaitForSeconds(StorySen[i].GetComponent<StoryClickPlay>().StoryTime.length);
        StorySen[i].transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().color = black;
        StorySen[i].transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().fontStyle = FontStyles.Normal;
    }
    }
    //停止時Text顏色歸零
    void StopStoryTime()
    {
        foreach (GameObject SentenceObj in StorySen)
        {
            SentenceObj.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().fontStyle = FontStyles.Normal;
            SentenceObj.transform.GetChild(0).gameObject.GetComponent<TextMeshProUGUI>().color = black;
        }
    }

    //播放Story Time語音全文
    public void FullPlay()
    {
        // Only timeScale 1 or 0 is handled; any other value makes FullPlay do nothing.
        if(Time.timeScale==1){
        StopAllCoroutines();
        StopStoryTime();
        StartCoroutine (FullAudioPlaying());
        StoryTimeAudio.clip = StoryTime;
        StoryTimeAudio.Play();
        }else if(Time.timeScale==0 && StoryTimeAudio.clip?.name == StoryTime.name){
            Time.timeScale=1;
            StoryTimeAudio.clip = StoryTime;
            StoryTimeAudio.Play();
        }else if(Time.timeScale==0 && StoryTimeAudio.clip?.name != StoryTime.name){
            Time.timeScale=1;
            StopAllCoroutines();
            StopStoryTime();
            StartCoroutine (FullAudioPlaying());
            StoryTimeAudio.clip = StoryTime;
            StoryTimeAudio.Play();
        }
    }
    //停止語音功能
    public void StopPlay()
    {
        Time.timeScale=1;
        StopAllCoroutines();
        StopStoryTime();
        StoryTimeAudio.Stop();
    }
    //暫停語音功能
    public void PausePlay()
    {
        Time.timeScale=0;
        StoryTimeAudio.Pause();
    }

}
