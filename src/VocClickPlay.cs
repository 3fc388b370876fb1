/*
 * Plays one flash card clip on click and tints its block blue for the clip's length, then yellow.
 * timeScale is forced to 1 so the scaled wait runs even after a pause.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class VocClickPlay : MonoBehaviour
{   
    [Header("FlashCard音檔")]
    public AudioClip FlashCard;
    public AudioSource FlashCardAudio;
    [Header("FlashCard單字框")]
    public Image BlockColor;

    Color blue =new Color(0f,1f,1f,1f);
    Color yellow =new Color(1f,0.8f,0f,1f);

    #region 句子cube撥放
    public void ClickPlay()
    {   
        Time.timeScale=1;
        FlashCardAudio.clip = FlashCard;
        FlashCardAudio.Play();

        BlockColor.color = blue;
        //WAIT為撥放時間，顏色變換要跟隨聲音
        StartCoroutine (Wait(FlashCardAudio.clip.length));
    }
    IEnumerator Wait(float time)
    {
        yield return new WaitForSeconds(time);
        BlockColor.color = yellow;
    }
    #endregion
}
