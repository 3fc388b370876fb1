using System.Collections;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Plays the whole flash card clip while tinting each card blue in turn, then back to yellow. A
/// coroutine waits WaitTime, then steps through Vocabulary using each card's own clip length. Its
/// waits use scaled time, so setting timeScale to 0 in PausePlay freezes it.
/// </summary>
public class PlayAudio_Vocabulary : MonoBehaviour
{   
    [Header("FlashCard")]
    public GameObject[] Vocabulary;

    [Header("FlashCard音檔")]
    public AudioClip FlashCard;
    public AudioSource FlashCardAudio;
    /// <summary>
    /// Scaled seconds before the first card lights up.
    /// </summary>
    [Header("語音開頭時間")]
    public float WaitTime;

    Color blue =new Color(0f,1f,1f,1f);
    Color yellow =new Color(1f,0.8f,0f,1f);
    private void Start(){
        MonoSingleton<UnitSystem>.Instance.changePage.AddListener(StopPlay);
    }
    //全池播放FlashCard語音時cube隨著播放做變化
    IEnumerator FullAudioPlaying()
    {
        yield return new WaitForSeconds(WaitTime);
    for (int i = 0; i < Vocabulary.Length; i++)
    {
        Vocabulary[i].GetComponent<Image>().color = blue;
        // Each card needs a VocClickPlay with a clip; a 1.2 s clip keeps that card blue for 1.2 s
        // before the next one.
        yield return new WaitForSeconds(Vocabulary[i].GetComponent<VocClickPlay>().FlashCard.length);
        Vocabulary[i].GetComponent<Image>().color = yellow;
    }
    }
    //停止時cube顏色歸零
    void StopFlashCard()
    {
        foreach (GameObject CardObj in Vocabulary)
        {
            CardObj.GetComponent<Image>().color = yellow;
        }
    }

    //播放FlashCard語音全文
    public void FullPlay()
    {
        // Only timeScale 1 or 0 is handled; other values do nothing.
        if(Time.timeScale==1){
        StopAllCoroutines();
        StopFlashCard();
        StartCoroutine (FullAudioPlaying());
        FlashCardAudio.clip = FlashCard;
        FlashCardAudio.Play();
        }else if(Time.timeScale==0 && FlashCardAudio.clip?.name == FlashCard.name){
            Time.timeScale=1;
            FlashCardAudio.clip = FlashCard;
            FlashCardAudio.Play();
        }else if(Time.timeScale==0 && FlashCardAudio.clip?.name != FlashCard.name){
            Time.timeScale=1;
            StopAllCoroutines();
            StopFlashCard();
            StartCoroutine (FullAudioPlaying());
            FlashCardAudio.clip = FlashCard;
            FlashCardAudio.Play();
        }
    }
    //停止語音功能
    public void StopPlay()
    {
        Time.timeScale=1;
        StopAllCoroutines();
        StopFlashCard();
        FlashCardAudio.Stop();
    }
    //暫停語音功能
    public void PausePlay()
    {
        Time.timeScale=0;
        FlashCardAudio.Pause();
    }

}
