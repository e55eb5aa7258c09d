/*
 * Drives the main menu's panels and its sliding level strip from parameterless handlers. Settings,
 * More and Store each appear inside RightPopup, and each handler turns off the other canvases and
 * the level strip before showing its own, so one of them is visible at a time. Level paging keeps
 * no counter: the current local x of Levels, in steps of -1000, is the only page state, and the
 * arrow handlers hide or re-show Level objects to match. The control handlers store the chosen
 * scheme in PlayerPrefs and close the settings panel.
 */
using UnityEngine;

/// <summary>
/// None of the GameObject fields is assigned in this class, so each must be set in the inspector
/// before Start runs; otherwise the first SetActive or transform access on it throws.
/// </summary>
public class NewMenuButtonActions : MonoBehaviour {

	/// <summary>
	/// Shared backdrop for the Settings, More and Store canvases; hiding it does not by itself hide
	/// those canvases, which is why every close path switches them off too.
	/// </summary>
	public GameObject RightPopup;
	/// <summary>
	/// The arrows are shown only by MenuPlay and hidden by every other panel handler.
	/// </summary>
	public GameObject LvlSelArrows;
	/// <summary>
	/// Its local x encodes the page: 0 for the first page and 1000 less for each later page, up to
	/// -14000. Any position that is not one of these values matches no branch in the arrow
	/// handlers.
	/// </summary>
	public GameObject Levels;
	/// <summary>
	/// The arrow handlers toggle these according to the page being left or entered.
	/// </summary>
	public GameObject Level1, Level2, Level3, Level4, Level5, Level6, Level7, Level8, Level9, Level10, Level11, Level12, Level13, Level14, Level15;
	/// <summary>
	/// Shown by MenuCloseButton; no method here ever hides it.
	/// </summary>
	public GameObject QuitPopup;
	public GameObject SettingsCanvasObj;
	public GameObject MoreCanvasObj;
	public GameObject StoreCanvasObj;

	// Use this for initialization
	void Start () {
		// The menu opens with every panel and the level strip hidden. QuitPopup keeps whatever
		// state the scene gives it.
		LvlSelArrows.SetActive(false);
		Levels.SetActive(false);
		MoreCanvasObj.SetActive(false);
		StoreCanvasObj.SetActive(false);
		SettingsCanvasObj.SetActive(false);
		RightPopup.SetActive(false);
	}
	
	public void MenuCloseButton(){
		// Only shows the quit prompt; nothing in this class acts on the prompt.
		QuitPopup.SetActive(true);
	}
	public void RightCloseButton(){
		// Hides the same six objects as Start, returning the menu to its opening state while
		// leaving QuitPopup and the strip's x alone.
		LvlSelArrows.SetActive(false);
		Levels.SetActive(false);
		MoreCanvasObj.SetActive(false);
		StoreCanvasObj.SetActive(false);
		SettingsCanvasObj.SetActive(false);
		RightPopup.SetActive(false);
	}
	public void Game1Link(){
		// Application.OpenURL hands the link to the platform, which opens it in a browser or store
		// app outside the game.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.trainsimulator");
	}
	public void Game2Link(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.airportbusparking");
	}


	//lvl sel
	public void LvlSelNextArrow(){ //next
		// The branches below compare this float for exact equality. While a tween is still
		// running, x lies between steps, so a press made before the strip settles matches no
		// branch and does nothing.
		Debug.Log("x="+Levels.transform.localPosition.x);
		// Branch k (x == -1000*k, k from 0 to 13) hides Level1 through Level(k+1) and tweens to
		// -1000*(k+1). For example, at x = -3000, Level1 to Level4 are hidden and the strip heads
		// to -4000. No branch exists for -14000, so Next does nothing on the last page.
		if (Levels.transform.localPosition.x == 0){
			Level1.SetActive(false);
			// With islocal true, MoveTo animates the local x within the parent. It waits 0.05 s,
			// then travels for 0.5 s, and easeOutBack overshoots the target slightly before
			// settling on it.
			iTween.MoveTo(Levels, iTween.Hash("x", -1000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		} else if (Levels.transform.localPosition.x == -1000){
			Level1.SetActive(false);
			Level2.SetActive(false);
			iTween.MoveTo(Levels, iTween.Hash("x", -2000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		} else if (Levels.transform.localPosition.x == -2000){
			Level1.SetActive(false);
			Level2.SetActive(false);
			Level3.SetActive(false);
			iTween.MoveTo(Levels, iTween.Hash("x", -3000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		} else if (Levels.transform.localPosition.x == -3000){
			Level1.SetActive(false);
			Level2.SetActive(false);
			Level3.SetActive(false);
			Level4.SetActive(false);
			iTween.MoveTo(Levels, iTween.Hash("x", -4000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		} else if (Levels.transform.localPosition.x == -4000){
			Level1.SetActive(false);
			Level2.SetActive(false);
			Level3.SetActive(false);
			Level4.SetActive(false);
			Level5.SetActive(false);
			iTween.MoveTo(Levels, iTween.Hash("x", -5000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		} else if (Levels.transform.localPosition.x == -5000){
			Level1.SetActive(false);
			Level2.SetActive(false);
			Level3.SetActive(false);
			Level4.SetActive(false);
			Level5.SetActive(false);
			Level6.SetActive(false);
			iTween.MoveTo(Levels, iTween.Hash("x", -6000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		} else if (Levels.transform.localPosition.x == -6000){
			Level1.SetActive(false);
			Level2.SetActive(false);
			Level3.SetActive(false);
			Level4.SetActive(false);
			Level5.SetActive(false);
			Level6.SetActive(false);
			Level7.SetActive(false);
			iTween.MoveTo(Levels, iTween.Hash("x", -7000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		} else if (Levels.transform.localPosition.x == -7000){
			Level1.SetActive(false);
			Level2.SetActive(false);
			Level3.SetActive(false);
			Level4.SetActive(false);
			Level5.SetActive(false);
			Level6.SetActive(false);
			Level7.SetActive(false);
			Level8.SetActive(false);
			iTween.MoveTo(Levels, iTween.Hash("x", -8000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		}else if (Levels.transform.localPosition.x == -8000){
			Level1.SetActive(false);
			Level2.SetActive(false);
			Level3.SetActive(false);
			Level4.SetActive(false);
			Level5.SetActive(false);
			Level6.SetActive(false);
			Level7.SetActive(false);
			Level8.SetActive(false);
			Level9.SetActive(false);
			iTween.MoveTo(Levels, iTween.Hash("x", -9000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		}else if (Levels.transform.localPosition.x == -9000){
			Level1.SetActive(false);
			Level2.SetActive(false);
			Level3.SetActive(false);
			Level4.SetActive(false);
			Level5.SetActive(false);
			Level6.SetActive(false);
			Level7.SetActive(false);
			Level8.SetActive(false);
			Level9.SetActive(false);
			Level10.SetActive(false);
			iTween.MoveTo(Levels, iTween.Hash("x", -10000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		} else if (Levels.transform.localPosition.x == -10000){
			Level1.SetActive(false);
			Level2.SetActive(false);
			Level3.SetActive(false);
			Level4.SetActive(false);
			Level5.SetActive(false);
			Level6.SetActive(false);
			Level7.SetActive(false);
			Level8.SetActive(false);
			Level9.SetActive(false);
			Level10.SetActive(false);
			Level11.SetActive(false);
			iTween.MoveTo(Levels, iTween.Hash("x", -11000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		} else if (Levels.transform.localPosition.x == -11000){
			Level1.SetActive(false);
			Level2.SetActive(false);
			Level3.SetActive(false);
			Level4.SetActive(false);
			Level5.SetActive(false);
			Level6.SetActive(false);
			Level7.SetActive(false);
			Level8.SetActive(false);
			Level9.SetActive(false);
			Level10.SetActive(false);
			Level11.SetActive(false);
			Level12.SetActive(false);
			iTween.MoveTo(Levels, iTween.Hash("x", -12000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		}else if (Levels.transform.localPosition.x == -12000){
			Level1.SetActive(false);
			Level2.SetActive(false);
			Level3.SetActive(false);
			Level4.SetActive(false);
			Level5.SetActive(false);
			Level6.SetActive(false);
			Level7.SetActive(false);
			Level8.SetActive(false);
			Level9.SetActive(false);
			Level10.SetActive(false);
			Level11.SetActive(false);
			Level12.SetActive(false);
			Level13.SetActive(false);
			iTween.MoveTo(Levels, iTween.Hash("x", -13000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		}else if (Levels.transform.localPosition.x == -13000){
			Level1.SetActive(false);
			Level2.SetActive(false);
			Level3.SetActive(false);
			Level4.SetActive(false);
			Level5.SetActive(false);
			Level6.SetActive(false);
			Level7.SetActive(false);
			Level8.SetActive(false);
			Level9.SetActive(false);
			Level10.SetActive(false);
			Level11.SetActive(false);
			Level12.SetActive(false);
			Level13.SetActive(false);
			Level14.SetActive(false);
			// This is the final step, to -14000, the one position this method has no branch for.
			iTween.MoveTo(Levels, iTween.Hash("x", -14000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		}	
	}
	public void LvlSelPrevArrow(){ //prev
		// This mirrors Next: at x == -1000*k (k from 1 to 14), Level1 through Levelk are enabled
		// again and the strip tweens to -1000*(k-1). For example, at -4000, Level1 to Level4
		// return and it moves to -3000. At x = 0 no branch matches, so Prev does nothing on the
		// first page.
		if (Levels.transform.localPosition.x == -1000){
			Level1.SetActive(true);
			// Uses the same delay, duration and easing as Next, so both directions animate alike.
			iTween.MoveTo(Levels, iTween.Hash("x", 0, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		} else if (Levels.transform.localPosition.x == -2000){
			Level1.SetActive(true);
			Level2.SetActive(true);
			iTween.MoveTo(Levels, iTween.Hash("x", -1000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		} else if (Levels.transform.localPosition.x == -3000){
			Level1.SetActive(true);
			Level2.SetActive(true);
			Level3.SetActive(true);
			iTween.MoveTo(Levels, iTween.Hash("x", -2000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		} else if (Levels.transform.localPosition.x == -4000){
			Level1.SetActive(true);
			Level2.SetActive(true);
			Level3.SetActive(true);
			Level4.SetActive(true);
			iTween.MoveTo(Levels, iTween.Hash("x", -3000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		} else if (Levels.transform.localPosition.x == -5000){
			Level1.SetActive(true);
			Level2.SetActive(true);
			Level3.SetActive(true);
			Level4.SetActive(true);
			Level5.SetActive(true);
			iTween.MoveTo(Levels, iTween.Hash("x", -4000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		} else if (Levels.transform.localPosition.x == -6000){
			Level1.SetActive(true);
			Level2.SetActive(true);
			Level3.SetActive(true);
			Level4.SetActive(true);
			Level5.SetActive(true);
			Level6.SetActive(true);
			iTween.MoveTo(Levels, iTween.Hash("x", -5000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		} else if (Levels.transform.localPosition.x == -7000){
			Level1.SetActive(true);
			Level2.SetActive(true);
			Level3.SetActive(true);
			Level4.SetActive(true);
			Level5.SetActive(true);
			Level6.SetActive(true);
			Level7.SetActive(true);
			iTween.MoveTo(Levels, iTween.Hash("x", -6000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		}else if (Levels.transform.localPosition.x == -8000){
			Level1.SetActive(true);
			Level2.SetActive(true);
			Level3.SetActive(true);
			Level4.SetActive(true);
			Level5.SetActive(true);
			Level6.SetActive(true);
			Level7.SetActive(true);
			Level8.SetActive(true);
			iTween.MoveTo(Levels, iTween.Hash("x", -7000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		} else if (Levels.transform.localPosition.x == -9000){
			Level1.SetActive(true);
			Level2.SetActive(true);
			Level3.SetActive(true);
			Level4.SetActive(true);
			Level5.SetActive(true);
			Level6.SetActive(true);
			Level7.SetActive(true);
			Level8.SetActive(true);
			Level9.SetActive(true);
			iTween.MoveTo(Levels, iTween.Hash("x", -8000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		}else if (Levels.transform.localPosition.x == -10000){
			Level1.SetActive(true);
			Level2.SetActive(true);
			Level3.SetActive(true);
			Level4.SetActive(true);
			Level5.SetActive(true);
			Level6.SetActive(true);
			Level7.SetActive(true);
			Level8.SetActive(true);
			Level9.SetActive(true);
			Level10.SetActive(true);
			iTween.MoveTo(Levels, iTween.Hash("x", -9000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		} else if (Levels.transform.localPosition.x == -11000){
			Level1.SetActive(true);
			Level2.SetActive(true);
			Level3.SetActive(true);
			Level4.SetActive(true);
			Level5.SetActive(true);
			Level6.SetActive(true);
			Level7.SetActive(true);
			Level8.SetActive(true);
			Level9.SetActive(true);
			Level10.SetActive(true);
			Level11.SetActive(true);
			iTween.MoveTo(Levels, iTween.Hash("x", -10000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		}else if (Levels.transform.localPosition.x == -12000){
			Level1.SetActive(true);
			Level2.SetActive(true);
			Level3.SetActive(true);
			Level4.SetActive(true);
			Level5.SetActive(true);
			Level6.SetActive(true);
			Level7.SetActive(true);
			Level8.SetActive(true);
			Level9.SetActive(true);
			Level10.SetActive(true);
			Level11.SetActive(true);
			Level12.SetActive(true);
			iTween.MoveTo(Levels, iTween.Hash("x", -11000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		}else if (Levels.transform.localPosition.x == -13000){
			Level1.SetActive(true);
			Level2.SetActive(true);
			Level3.SetActive(true);
			Level4.SetActive(true);
			Level5.SetActive(true);
			Level6.SetActive(true);
			Level7.SetActive(true);
			Level8.SetActive(true);
			Level9.SetActive(true);
			Level10.SetActive(true);
			Level11.SetActive(true);
			Level12.SetActive(true);
			Level13.SetActive(true);
			iTween.MoveTo(Levels, iTween.Hash("x", -12000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		}else if (Levels.transform.localPosition.x == -14000){
			Level1.SetActive(true);
			Level2.SetActive(true);
			Level3.SetActive(true);
			Level4.SetActive(true);
			Level5.SetActive(true);
			Level6.SetActive(true);
			Level7.SetActive(true);
			Level8.SetActive(true);
			Level9.SetActive(true);
			Level10.SetActive(true);
			Level11.SetActive(true);
			Level12.SetActive(true);
			Level13.SetActive(true);
			Level14.SetActive(true);
			iTween.MoveTo(Levels, iTween.Hash("x", -13000, "time", 0.5f, "delay", 0.05f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		}
	}

	//MENU BUTTONS
	public void MenuPlay(){
		// Closes any open side panel before showing the strip and its arrows. Hiding Levels does
		// not reset its x, so the strip reopens on the page it was left at.
		RightPopup.SetActive(false);
		MoreCanvasObj.SetActive(false);
		StoreCanvasObj.SetActive(false);
		SettingsCanvasObj.SetActive(false);
		LvlSelArrows.SetActive(true);
		Levels.SetActive(true);
	}	
	public void SettingsButton(){
		// Settings, More and Store share one pattern: show RightPopup, hide the strip, its arrows
		// and the other two canvases, then show their own. The order of these SetActive calls does
		// not matter, because all of them run in the same frame.
		RightPopup.SetActive(true);
		Levels.SetActive(false);
		MoreCanvasObj.SetActive(false);
		StoreCanvasObj.SetActive(false);
		LvlSelArrows.SetActive(false);
		SettingsCanvasObj.SetActive(true);
	}
	public void MoreButton(){
		RightPopup.SetActive(true);
		Levels.SetActive(false);
		StoreCanvasObj.SetActive(false);
		SettingsCanvasObj.SetActive(false);
		LvlSelArrows.SetActive(false);
		MoreCanvasObj.SetActive(true);
	}
	public void StoreButton(){
		RightPopup.SetActive(true);
		Levels.SetActive(false);
		MoreCanvasObj.SetActive(false);
		SettingsCanvasObj.SetActive(false);
		LvlSelArrows.SetActive(false);
		StoreCanvasObj.SetActive(true);
	}

	//controls
	public void SteeringControls(){
		// Writes 1 under the PlayerPrefs key "Controll", while ArrowControls writes 0 under the
		// same key, so the last button pressed wins. SetInt updates the preference store, which is
		// written to disk on quit or on PlayerPrefs.Save.
		PlayerPrefs.SetInt("Controll", 1);
		// Choosing a scheme also closes the settings canvas and its popup, and leaves the level
		// strip as it was.
		RightPopup.SetActive(false);
		SettingsCanvasObj.SetActive(false);
	}
	public void ArrowControls(){
		// Mirrors SteeringControls but writes 0 instead of 1.
		PlayerPrefs.SetInt("Controll", 0);
		RightPopup.SetActive(false);
		SettingsCanvasObj.SetActive(false);
	}
}
