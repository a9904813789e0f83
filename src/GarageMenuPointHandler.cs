/*
 * Turns a press and release on one garage menu button into a menu command. The button's index
 * comes from the name of its parent object, which GarageMenuScript sets to the 1-based position,
 * and the handler turns it into a 0-based index. A release counts only if it lands on the same
 * button that was pressed: it clears the hint, calls CreateMenu.Handler and clears the pressed
 * index.
 */
using UnityEngine;

public class GarageMenuPointHandler : MonoBehaviour {

	public GarageMenuScript MenuController;
	
	private void ButtonRelease(){
		int index = System.Convert.ToInt32(this.transform.parent.name) - 1;
		// A release on a button other than the one pressed is ignored, so sliding off a button
		// cancels it.
		if(CreateMenu.CurrentPush != index){return;}
		
		this.MenuController.ShowHint(-1);
		CreateMenu.Handler(index);
		CreateMenu.CurrentPush = -1;
	}
	
	private void ButtonPress(){
		int index = System.Convert.ToInt32(this.transform.parent.name) - 1;
		CreateMenu.CurrentPush = index;
		this.MenuController.ShowHint(index);
	}
}
