// The host's part, as Unity plays it: builds the menu scene, runs its frames and presses its
// buttons by name. Each command-line argument is a button to press.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class MenuScene {

	public readonly NewMenuButtonActions Buttons;
	public readonly NumbersBgAnim Background;

	// Loads the scene: one object a field, named after it, and one menu object that carries both
	// scripts. QuitPopup is placed hidden, the rest shown.
	public MenuScene(){
		Engine.Clear();
		GameObject menu = new GameObject("Menu");
		Buttons = menu.AddComponent<NewMenuButtonActions>();
		Background = menu.AddComponent<NumbersBgAnim>();
		foreach (object script in new object[] { Buttons, Background }) {
			foreach (FieldInfo field in script.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject))) {
				field.SetValue(script, new GameObject(field.Name));
			}
		}
		Buttons.QuitPopup.SetActive(false);
	}

	// Presses the button of that name: a public method of NewMenuButtonActions.
	public bool Press(string button){
		MethodInfo method = typeof(NewMenuButtonActions).GetMethod(button, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
		if (method == null) {
			return false;
		}
		method.Invoke(Buttons, null);
		return true;
	}

	// Plays that many seconds at 60 frames a second.
	public void Play(float seconds){
		for (int i = 0; i < Math.Round(seconds * 60); i++) {
			Engine.Frame(1f / 60);
		}
	}

	public string State(){
		GameObject[] panels = { Buttons.RightPopup, Buttons.SettingsCanvasObj, Buttons.MoreCanvasObj, Buttons.StoreCanvasObj, Buttons.Levels, Buttons.LvlSelArrows, Buttons.QuitPopup };
		string shown = string.Join(" ", panels.Where(p => p.activeSelf).Select(p => p.name));
		string hidden = string.Join(",", Enumerable.Range(1, 15).Where(i => !Level(i).activeSelf));
		int controll = PlayerPrefs.GetInt("Controll", -1);
		return string.Format(CultureInfo.InvariantCulture,
			"t={0:0.00} shown: {1} | Levels x={2} hidden: {3} | Controll={4} | NumbersBg x={5:0.0} TextPatch y={6:0.0} icon1 y={7:0.0} icon2 y={8:0.0} Point {9}",
			Time.time, shown == "" ? "none" : shown,
			Buttons.Levels.transform.localPosition.x, hidden == "" ? "none" : "Level" + hidden,
			controll == 1 ? "1 steering" : controll == 0 ? "0 arrows" : "not set",
			Background.NumbersBg.transform.localPosition.x, Background.TextPatch.transform.localPosition.y,
			Background.icon1.transform.localEulerAngles.y, Background.icon2.transform.localEulerAngles.y,
			Background.Point.activeSelf ? "shown" : "hidden");
	}

	public GameObject Level(int number){
		return (GameObject)typeof(NewMenuButtonActions).GetField("Level" + number).GetValue(Buttons);
	}

	static void Main(string[] args){
		MenuScene scene = new MenuScene();
		scene.Play(1f / 60);
		Console.WriteLine(scene.State());
		foreach (string button in args) {
			if (!scene.Press(button)) {
				Console.WriteLine(button + " is no button of the menu");
			}
			scene.Play(1);
			Console.WriteLine(scene.State());
		}
	}
}
