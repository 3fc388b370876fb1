/*
 * Shows or hides a CanvasGroup panel on each call. The open flag is static and shared by every
 * SystemButton, and UnitSystem resets it to false on page changes.
 */
using UnityEngine;

public class SystemButton : MonoBehaviour
{
    [Header("隱藏系統")]
    public CanvasGroup SystemPanel;
    public static bool SysPanelisOpen;

    public void ShowSysPanel()
    {
        if(!SysPanelisOpen){
            SystemPanel.alpha = 1;
            SystemPanel.interactable = true; 
            SystemPanel.blocksRaycasts = true;
            SysPanelisOpen = true;
        }else if(SysPanelisOpen){
            SystemPanel.alpha = 0;
            SystemPanel.interactable = false; 
            SystemPanel.blocksRaycasts = false;
            SysPanelisOpen = false;
        }
    }
}
