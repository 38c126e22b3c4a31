/*
 * Title scene: plays music and draws two centred buttons that stop the music and load the game or
 * instructions scene.
 */
using UnityEngine;

[System.Serializable]
public class TitleScript : MonoBehaviour
{		

	public GUISkin customSkin;
	public int buttonW = 100;
	public int buttonH = 50;
	public int wait = 0;
	
	public float halfW;
	public float halfBW;
	
	public GameObject musicPlayer;
	
	void Start()
	{
		halfW = Screen.width/2;
		halfBW = buttonW/2;
		musicPlayer.audio.Play();
	}
	
	void OnGUI()
	{
		GUI.skin = customSkin;
			//Play Button
			if (GUI.Button(new Rect(halfW - halfBW, 360, buttonW, buttonH), "Play Game"))
			{
				musicPlayer.audio.Stop ();
				Application.LoadLevel ("Game");
			}
				//Instructions Button
			else if (GUI.Button (new Rect(halfW - halfBW, 460, buttonW, buttonH), "Instructions"))
			{
				musicPlayer.audio.Stop ();
				Application.LoadLevel ("Instructions");
			}
		
		
	}
	
	void Update()
	{
		// When the track ends, wait counts silent frames and replays it after more than 100, then
		// resets for the next gap.
		if(!musicPlayer.audio.isPlaying)
		{
			wait++;
			if(wait > 100)
			{
				musicPlayer.audio.Play ();
				wait = 0;
			}
		}
	}
}
