using UnityEngine;
using System;

[Serializable]
public class ExitPanel : MonoBehaviour {
	public Transform Panel;
	
	public void  ExitApp () {
		Application.Quit();
	}

	
	public void  QuitPanel () {
		// Setting alpha alone would leave the hidden panel catching taps, so interactable and
		// blocksRaycasts are cleared too.
		Panel.GetComponent<CanvasGroup>().alpha =	System.Convert.ToSingle((0));
		Panel.GetComponent<CanvasGroup>().interactable =	System.Convert.ToBoolean((false));
		Panel.GetComponent<CanvasGroup>().blocksRaycasts = 	System.Convert.ToBoolean((false));	
    }
	
	public void  PanelIn () {
		Panel.GetComponent<CanvasGroup>().alpha =	System.Convert.ToSingle((1));
		Panel.GetComponent<CanvasGroup>().interactable =	System.Convert.ToBoolean((true));
		Panel.GetComponent<CanvasGroup>().blocksRaycasts = 	System.Convert.ToBoolean((true));	
    }
	
	public void  Update () {
		if(Input.GetKeyDown (KeyCode.Escape)) {
			PanelIn();
		}
	}

}
