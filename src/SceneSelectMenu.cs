/*
 * Immediate-mode menu of five stacked buttons, spaced 60 pixels apart below a 100-pixel base. Four
 * of them load scenes by build index 1 to 4; the last hides this menu object and shows the main
 * menu object.
 */
using UnityEngine;

public class SceneSelectMenu : MonoBehaviour 
{
	public GameObject mainMenuGO;

	void OnGUI()
	{
		float buttoncounter = 100;
		
		if (GUI.Button(new Rect(20, buttoncounter + 20, 200, 40), "Aracde"))
		{
			Application.LoadLevel(1);
		}
		
		if (GUI.Button(new Rect(20, buttoncounter + 80, 200, 40), "Practice"))
		{
			Application.LoadLevel(2);
		}
		
		if (GUI.Button(new Rect(20, buttoncounter + 140, 200, 40), "Time Attack"))
		{
			Application.LoadLevel(3);
		}
		
		if (GUI.Button(new Rect(20, buttoncounter + 200, 200, 40), "Sudden Death"))
		{
			Application.LoadLevel(4);
		}
		
		if (GUI.Button(new Rect(20, buttoncounter + 260, 200, 40), "Back to Main"))
		{
			gameObject.SetActiveRecursively(false);
			mainMenuGO.SetActiveRecursively(true);
		}
	}
}
