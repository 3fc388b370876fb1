/*
 * Plays one story sentence clip on click, marking its text red and underlined for the clip's
 * length before restoring black normal text. Setting timeScale to 1 clears any pause set through
 * Time.timeScale, so the scaled wait can finish.
 */
using System.Collections;
using UnityEngine;
using TMPro;

public class StoryClickPlay : MonoBehaviour
{   
    [Header("Story Time文本")]
    public TextMeshProUGUI StoryText;
    [Header("Story Time音檔")]
    public AudioClip StoryTime;
    public AudioSource StoryTimeAudio;

    Color red =new Color(1f,0f,0f,1f);
    Color black =new Color(0f,0f,0f,1f);

    #region 每個句子按鈕撥放
    public void ClickPlay()
    {   
        Time.timeScale = 1;
        StoryTimeAudio.clip = StoryTime;
        StoryTimeAudio.Play();
        StoryText.color = red;
        StoryText.fontStyle = FontStyles.Underline;

        StartCoroutine (Wait(StoryTimeAudio.clip.length));
    }
    IEnumerator Wait(float time)
    {
        yield return new WaitForSeconds(time);
        StoryText.color = black;
        StoryText.fontStyle = FontStyles.Normal;
    }
    #endregion
}
