/*
 * Plays the full practice clip and stops it on request or whenever UnitSystem raises its
 * page-change event; both calls first stop any coroutines running on this component.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;

public class PlayAudio_Practice_STEP4 : MonoBehaviour
{
    [Header("Sentences音檔")]
    public AudioClip Practice;
    public AudioSource PracticeAudio;
    
    
    Color red =new Color(1f,0f,0f,1f);
    Color black =new Color(0f,0f,0f,1f);
    private void Start(){
        MonoSingleton<UnitSystem>.Instance.changePage.AddListener(StopPlay);
    }

    //播放Sentences語音全文
    public void FullPlay()
    {
        StopAllCoroutines();
        PracticeAudio.clip = Practice;
        PracticeAudio.Play();
    }
    //停止語音功能
    public void StopPlay()
    {
        StopAllCoroutines();
        PracticeAudio.Stop();
    }
}
