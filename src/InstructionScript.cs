/*
 * Shows one button, centred horizontally with its bottom one button height above the screen
 * bottom, that loads the game scene.
 */
using UnityEngine;

[System.Serializable]
public class InstructionScript : MonoBehaviour
{
	public GUISkin customSkin;
	public int buttonW = 100;
	public int buttonH = 50;
	
	public float halfW;
	public float halfBW;
	
	void Start()
	{
		halfW = Screen.width/2;
		halfBW = buttonW/2;
	}
	
	void OnGUI()
	{
		GUI.skin = customSkin;
			//Play Button
			if (GUI.Button(new Rect(halfW - halfBW, Screen.height - 2 * buttonH, buttonW, buttonH), "Play Game"))
				Application.LoadLevel ("Game");
	}
}
