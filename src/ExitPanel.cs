/*
 * Shows or hides a panel by setting its CanvasGroup alpha, interactability and raycast blocking
 * together. Pressing Escape shows it, and ExitApp quits the application.
 */
using UnityEngine;
using System;

[Serializable]
public class ExitPanel : MonoBehaviour {
	public Transform Panel;
	
	public void  ExitApp () {
		Application.Quit();
	}

	
	public void  QuitPanel () {
		Panel.GetComponent<CanvasGroup>().alpha =	0;
		Panel.GetComponent<CanvasGroup>().interactable =	false;
		Panel.GetComponent<CanvasGroup>().blocksRaycasts = 	false;	
    }
	
	public void  PanelIn () {
		Panel.GetComponent<CanvasGroup>().alpha =	1;
		Panel.GetComponent<CanvasGroup>().interactable =	true;
		Panel.GetComponent<CanvasGroup>().blocksRaycasts = 	true;	
    }
	
	public void  Update () {
		if(Input.GetKeyDown (KeyCode.Escape)) {
			PanelIn();
		}
	}

}
