/*
 * Changes the mouse cursor while the pointer is over this UI element, choosing the texture by the
 * object's tag, and restores the normal cursor on exit.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CursorChange : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public Texture2D cursorSpeak;
	public Texture2D cursorButton;
	public Texture2D cursorNormal;
	public CursorMode cursorMode = CursorMode.ForceSoftware;
	public Vector2 hotSpot = Vector2.zero;

	void Awake()
	{
		// Loads all three textures from Resources in Awake, so values set in the Inspector are
		// replaced before Start applies the normal cursor.
		cursorNormal = Resources.Load<Texture2D> ("Cursor/Cursor_Normal");
		cursorButton = Resources.Load<Texture2D> ("Cursor/Cursor_Button");
        cursorSpeak = Resources.Load<Texture2D> ("Cursor/Cursor_Speak");
	}
	// Use this for initialization
	void Start ()
	{
		Cursor.SetCursor (cursorNormal, hotSpot, cursorMode);
	}

    public void OnPointerEnter(PointerEventData eventData)
    {
        // An object tagged neither Button nor Speak leaves the cursor as it is on enter.
        if(gameObject.tag=="Button")
        {
            Cursor.SetCursor(cursorButton, hotSpot, cursorMode);
        }else if(gameObject.tag=="Speak")
        {
            Cursor.SetCursor(cursorSpeak, hotSpot, cursorMode);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
		Cursor.SetCursor(cursorNormal, hotSpot, cursorMode);
    }
}
