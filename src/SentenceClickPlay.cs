/*
 * Plays one sentence clip on click and shows its text red for the clip's length, then black.
 * timeScale is set to 1 first, since a scaled WaitForSeconds would never finish while it is 0.
 */
using System.Collections;
using UnityEngine;
using TMPro;

public class SentenceClickPlay : MonoBehaviour
{   
    [Header("Sentences文本")]
    public TextMeshProUGUI SenText;
    [Header("Sentences音檔")]
    public AudioClip Sentences;
    public AudioSource SentencesAudio;

    Color red =new Color(1f,0f,0f,1f);
    Color black =new Color(0f,0f,0f,1f);

    #region 每個句子按鈕撥放
    public void ClickPlay()
    {   
        Time.timeScale = 1;
        SentencesAudio.clip = Sentences;
        SentencesAudio.Play();
        SenText.color = red;

        StartCoroutine (Wait(SentencesAudio.clip.length));
    }
    IEnumerator Wait(float time)
    {
        yield return new WaitForSeconds(time);
        SenText.color = black;
    }
    #endregion
}
