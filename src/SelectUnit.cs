/*
 * Wires each unit button at Awake to load a scene by build index, one past the button's position
 * in the array.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectUnit : MonoBehaviour
{
    [Header("單元")]
    public Button[] Units;

    [Header("Unit頁面")]
    public CanvasGroup UnitPage1;
    public CanvasGroup UnitPage2;

    private void Awake(){
        ChooseUnit();
    }

	public void QuitApp()
    {
		Application.Quit();
	}
    public void ChooseUnit(){
        for (int i = 0; i < Units.Length; i++)
        {
            int index = i;//需重新指定，否則用的都是Length單元
            Units[index].onClick.AddListener(
            delegate{
                FindUnit(index);
            }
            );
        }
    }
    /// <summary>
    /// Units[0] loads build index 1 and Units[2] loads index 3, so the build scene order must match
    /// the button order.
    /// </summary>
    public void FindUnit(int index){
        //scene編號0為標題，單元從1開始
        SceneManager.LoadScene(index+1);
    }
}
