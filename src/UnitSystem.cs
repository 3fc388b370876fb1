/*
 * Scene singleton that shows the page whose toggle is on and hides the others. ChangePage first
 * raises changePage, which the audio players use to stop playback. It then updates the panels and
 * closes the SystemButton panel, including its static flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class UnitSystem : MonoSingleton<UnitSystem>
{
    [Header("Unit頁面")]
    public CanvasGroup[] Panel;

    [Header("介面選擇按鈕")]
    public Toggle[] UnitPage;

    [Header("隱藏系統按鈕")]
    public SystemButton SysBut;
    public UnityEvent changePage = new UnityEvent();

    #region 更改介面
    void ChangePanel(){
        for (int i = 0; i < Panel.Length; i++)
        {
            // Panel and UnitPage are matched by index, so UnitPage needs at least as many entries
            // as Panel.
            if(UnitPage[i].isOn){
            Panel[i].alpha = 1;
            Panel[i].interactable = true; 
            Panel[i].blocksRaycasts = true;
            }else if(!UnitPage[i].isOn){
            Panel[i].alpha = 0;
            Panel[i].interactable = false; 
            Panel[i].blocksRaycasts = false;
            }
        }
    }
    public void ChangePage()
    {   
        changePage.Invoke();
        ChangePanel();
        //關閉隱藏系統功能
        SysBut.SystemPanel.alpha = 0;
        SysBut.SystemPanel.blocksRaycasts = false; 
        SysBut.SystemPanel.interactable = false;
        SystemButton.SysPanelisOpen = false;
    }
    #endregion
    public void BackToTitle(){
        SceneManager.LoadScene("Menu");
    }
}
