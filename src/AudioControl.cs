/*
 * Sets an audio mixer parameter from a slider value and shows or hides that slider, placing it at
 * a height that depends on this object's grandparent's name.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class AudioControl : MonoBehaviour
{
    public AudioMixer audioMixer;
    public void SetVolume(float volume)
    {
        // Passes the value straight to the mixer's exposed parameter named volume, with no
        // clamping.
        audioMixer.SetFloat("volume", volume);
    }

    public Slider AudioSlider;
    /// <summary>
    /// Starts false, so the first OpenAudioControl call shows the slider and the next one hides it.
    /// </summary>
    private bool checkaudio;
    public void OpenAudioControl()
    {
        //取得父父物件
        string fatherobj = transform.parent.gameObject.transform.parent.name;
        if(!checkaudio){
            AudioSlider.gameObject.SetActive(true);
            checkaudio = true;
            // The slider goes to y -225 under a grandparent named Listening and to y -100 under
            // any other.
            if(fatherobj == "Listening"){
            //setactive後才會有position
            AudioSlider.transform.localPosition = new Vector3(1075,-225,0);
            }else if(fatherobj != "Listening"){
            //setactive後才會有position
            AudioSlider.transform.localPosition = new Vector3(1075,-100,0);
            }
        }else if(checkaudio){
            AudioSlider.gameObject.SetActive(false);
            checkaudio = false;
        }
    }
}
