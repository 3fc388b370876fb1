/*
 * Turns on word wrapping for the assigned text component at Start.
 */
using UnityEngine;
using TMPro;

public class TextMeshPro_Wrap : MonoBehaviour
{
    public TextMeshProUGUI _wrapText;
    private void Start(){
        _wrapText.enableWordWrapping = true;
    }
}
