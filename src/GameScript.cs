/*
 * Drives a rhythm scene: four arrow objects fall a fixed step each frame, and pressing the
 * matching arrow key while an arrow is inside its target window scores a perfect or good hit,
 * while an arrow that falls past its window costs health. Update runs the animations, the arrows
 * and the end-of-song check every frame until hasLost or hasWon is set, and refreshes the score
 * text every frame. Hits raise streak, points and hp; misses reset streak and lower hp, calling
 * Lost at zero. OnGUI draws the hp bar from hp and shows the lose or win panel, whose button loads
 * the title scene.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class GameScript : MonoBehaviour
{
	public GameObject musicPlayer;
	
	public GameObject loseMusicPlayer;
	/// <summary>
	/// Frame counter for restarting the lose music; it starts at 100 and is never reset.
	/// </summary>
	public int wait = 100;
	
	//Animator
	public GameObject tormenter;
	public List<GameObject> lizards;
	
	//Arrow GameObjects
	public GameObject upArrow;
	public GameObject leftArrow;
	public GameObject rightArrow;
	public GameObject downArrow;
	
	//Particles
	public GameObject perfectParticle;
	//Arrow check booleans
	public bool upArrowHit = false;
	public bool downArrowHit = false;
	public bool rightArrowHit = false;
	public bool leftArrowHit = false;
	
	//HP bar
	public int hp = 100;
	public int points = 0;
	public int streak = 0;
	
	//Score
	public GUIText score;
	public bool hasLost = false;
	public bool hasWon = false;
	
	public Texture2D hpBG;
	public Texture2D hpFG;
	/// <summary>
	/// Full pixel width of the foreground texture, read in Awake before any OnGUI call; OnGUI
	/// scales it by hp/100.
	/// </summary>
	public float hpFGMaxWidth;
	
	void Awake()
	{
		hpFGMaxWidth = hpFG.width;
	}
	
	void Start(){
		// Seeds Unity's random generator with the elapsed time truncated to whole seconds; this
		// drives lizard clip choice, dancer choice and arrow respawn heights.
		Random.seed = (int)Time.time;
		animation.Stop ();
		animation.Play ("CactusWalk");
		musicPlayer.audio.Play();
		
	}
	/// <summary>
	/// Freezes the scene on defeat: stops the song and every animation and sets hasLost, which
	/// stops the game loop in Update and makes OnGUI show the lose panel.
	/// </summary>
	void Lost(){
		musicPlayer.audio.Stop ();
		hasLost = true;
		for(int i = 0; i < lizards.Count; i++)
			lizards[i].animation.Stop ();
		
		tormenter.animation.Stop();
		animation.Stop ();
		
	}
	
	void updateCactus(){
		// Restarts the walk loop once another clip, such as the attack played on a perfect hit,
		// has finished.
		if(!animation.isPlaying)
			animation.Play ("CactusWalk");
	}
	
	void updateLizards(){
		for(int i = 0; i < lizards.Count; i++){
			if(!lizards[i].animation.isPlaying){
				// Random.value lies in 0 to 1, so doubling it and comparing to 1 picks Idle or
				// Walk_002 with roughly even odds for each lizard that has stopped animating.
				if(Random.value * 2 > 1)
					lizards[i].animation.Play ("Idle");
				else
					lizards[i].animation.Play ("Walk_002");
			}
		}
		if(!tormenter.animation.isPlaying)
			tormenter.animation.Play ("Idle");
	}
	
	/// <summary>
	/// The streak after incrementing picks the bonus: streak 1-4 gives 2 points, 5-9 gives 4, 10-19
	/// gives 8 plus a second hp point, and 20 and up gives 16. The hp &lt; 100 guards keep hp from
	/// passing 100. Choosing a dancer needs a non-empty lizards list.
	/// </summary>
	void perfect()
	{
		streak++;
		Instantiate(perfectParticle, transform.position, Quaternion.identity);
		animation.Play ("CactusAttack");
		lizards[Random.Range(0, lizards.Count)].animation.Play ("Dance");
		if(hp < 100)
			hp++;
		if(streak < 5)
			points += 2;
		else if(streak < 10)
			points += 4;
		else if(streak < 20)
		{
			if(hp < 100)
				hp++;
			points += 8;
		}
		else
			points += 16;
	}
	
	/// <summary>
	/// Scores at half the perfect rate (1, 2, 4, 8 points by the same streak bands); only streaks
	/// of 20 and up restore one hp.
	/// </summary>
	void good()
	{
		streak++;
		if(streak < 5)
			points ++;
		else if (streak < 10)
			points += 2;
		else if (streak < 20)
			points += 4;
		else
		{
			if(hp < 100)
				hp++;
			points += 8;
		}
	}
	
	/// <summary>
	/// Takes 10 hp, so from full health ten misses with no hits between reach 0 and end the game.
	/// </summary>
	void miss()
	{
		streak =0;
		hp -= 10;
		tormenter.animation.Play ("Attack1");
		if(hp <= 0)//Out of hp, show the lost screen
		{	
			Lost ();
		}	
	}
	
	void updateArrows()
	{
		// Positions are read into locals, changed by the hit, miss and respawn logic below, then
		// written back after the shared 0.03 step at the end, so a respawn height set here takes
		// effect this frame.
		double upArrowY = upArrow.transform.position.y;
		double leftArrowY = leftArrow.transform.position.y;
		double downArrowY = downArrow.transform.position.y;
		double rightArrowY = rightArrow.transform.position.y;
		
		if(upArrowHit == false)
		{
			// Below 0.8 the up arrow has passed its window unhit: a miss, and it respawns 4 to 8
			// units up. This runs before the key check, so a press in the same frame sees the new
			// height and scores nothing.
			if (upArrowY < 0.8) 
			{
				miss();
				upArrowY = Random.Range (4.0f, 8.0f);
			}
			if (Input.GetKeyDown(KeyCode.UpArrow)) 
			{
				// Perfect is 0.8 to 1.2 and good is 1.2 to 1.6; at exactly 1.2 the first test
				// wins, giving a perfect. Presses outside both windows do nothing.
				if (upArrowY >= 0.8 && upArrowY <= 1.2)
				{
					upArrowHit = true;
					perfect();
				}
				else if (upArrowY >= 1.2 && upArrowY <= 1.6)
				{
					upArrowHit = true;
					good();
				}
			}
		}
		else //Spin it until it passes the target, then send it back up
		{
			// While the hit arrow is still at or above its target line, one rotation component is
			// nudged by 0.1 each frame to spin it.
			if(upArrowY >= 0.8)
			{
				Quaternion upRot = upArrow.transform.rotation;
				upRot.y += 0.1F;
				upArrow.transform.rotation = upRot;
			}
			else
			{
				upArrowHit = false;
				Quaternion upRot = upArrow.transform.rotation;
				// Zeroing the spun component, clearing the flag and respawning lets the arrow be
				// scored again on its next fall.
				upRot.y = 0;
				upArrow.transform.rotation = upRot;
				upArrowY = Random.Range (4.0f, 8.0f);
			}
		}
		
		if(leftArrowHit == false)
		{
			// Left uses a lower line: miss below 0.5, perfect 0.5 to 0.9, good 0.9 to 1.3; right
			// uses the same values and down uses 0.6, 1.0 and 1.4.
			if (leftArrowY < 0.5) 
			{
				miss();
				leftArrowY = Random.Range (4.0f, 8.0f);
			}
			if (Input.GetKeyDown(KeyCode.LeftArrow)) 
			{
				if (leftArrowY >= 0.5 && leftArrowY <= 0.9)
				{
					leftArrowHit = true;
					perfect();
				}
				else if (leftArrowY >= 0.9 && leftArrowY <= 1.3)
				{
					leftArrowHit = true;
					good();
				}
			}
		}
		else
		{
			if(leftArrowY >= 0.5)
			{
				Quaternion leftRot = leftArrow.transform.rotation;
				leftRot.x += 0.1F;
				leftArrow.transform.rotation = leftRot;
			}
			else
			{
				Quaternion leftRot = leftArrow.transform.rotation;
				leftRot.x = 0;
				leftArrow.transform.rotation = leftRot;
				leftArrowHit = false;
				leftArrowY = Random.Range (4.0f, 8.0f);
			}
		}
		
		if(rightArrowHit == false)
		{
			if (rightArrowY < 0.5) 
			{
				miss();
				rightArrowY = Random.Range (4.0f, 8.0f);
			}
			if (Input.GetKeyDown(KeyCode.RightArrow)) 
			{
				if (rightArrowY >= 0.5 && rightArrowY <= 0.9)
				{
					rightArrowHit = true;
					perfect();
				}
				else if (rightArrowY >= 0.9 && rightArrowY <= 1.3)
				{
					good();
					rightArrowHit = true;
				}
			}
		}
		else
		{
			if(rightArrowY >= 0.5)
			{
				Quaternion rightRot = rightArrow.transform.rotation;
				rightRot.x -= 0.1F;
				rightArrow.transform.rotation = rightRot;
			}
			else
			{
				Quaternion rightRot = rightArrow.transform.rotation;
				rightRot.x = 0;
				rightArrow.transform.rotation = rightRot;
				rightArrowHit = false;
				rightArrowY = Random.Range (4.0f, 8.0f);
			}
		}
		
		if(downArrowHit == false)
		{
			if (downArrowY < 0.6) 
			{
				// Here the respawn height is set before miss is called; the order does not change
				// the result because miss does not read the arrow.
				downArrowY = Random.Range (4.0f, 8.0f);
				miss();
			}
			if (Input.GetKeyDown(KeyCode.DownArrow)) 
			{
				if (downArrowY >= 0.6 && downArrowY <= 1.0)
				{
					downArrowHit = true;
					perfect();
				}
				else if (downArrowY >= 1.0 && downArrowY <= 1.4)
				{
					good();
					downArrowHit = true;
				}
			}
		}
		else
		{
			if(downArrowY >= 0.6)
			{
				Quaternion downRot = downArrow.transform.rotation;
				downRot.y -= 0.1F;
				downArrow.transform.rotation = downRot;
			}
			else
			{
				Quaternion downRot = downArrow.transform.rotation;
				downRot.y = 0;
				downArrow.transform.rotation = downRot;
				downArrowHit = false;
				downArrowY = Random.Range (4.0f, 8.0f);
			}
		}
			
		
		//Update the arrow y positions by 0.03f
		upArrowY -= 0.03f;
		// The step is per frame, not scaled by frame time, so fall speed follows frame rate; from
		// a respawn at 8.0 an arrow needs about 227 frames to reach 1.2.
		Vector3 upyOrg = upArrow.transform.position;
		upyOrg.y = (float)upArrowY;
		upArrow.transform.position = upyOrg;
		
		leftArrowY -= 0.03f;
		Vector3 LyOrg = leftArrow.transform.position;
		LyOrg.y = (float)leftArrowY;
		leftArrow.transform.position = LyOrg;
		
		downArrowY -= 0.03f;
		Vector3 DyOrg = downArrow.transform.position;
		DyOrg.y = (float)downArrowY;
		downArrow.transform.position = DyOrg;
		
		rightArrowY -= 0.03f;
		Vector3 RyOrg = rightArrow.transform.position;
		RyOrg.y = (float)rightArrowY;
		rightArrow.transform.position = RyOrg;
	}
	
	void updateText()
	{
		// The multiplier shown matches the good-hit bands, x1, x2, x4 and x8 at streaks below 5,
		// below 10, below 20 and from 20 up; perfect hits earn double.
		string scoreDisplay = "Score: " + points.ToString() + "\nStreak: " + streak + " (x";
		if(streak < 5)
			scoreDisplay += "1)";
		else if (streak < 10)
			scoreDisplay += "2)";
		else if (streak < 20)
			scoreDisplay += "4)";
		else
			scoreDisplay += "8)";
		score.text = scoreDisplay;
	}
	
	void OnGUI()
	{
		// Foreground width in pixels for the current hp, e.g. hp 50 with a 200-pixel texture gives
		// 100.
		float barWidth = hp * (hpFGMaxWidth / 100.0f);
		int padding = 20;
		
		// Places the background in the bottom-right corner, 20 pixels in from each edge; drawing
		// inside the group uses its local coordinates.
		GUI.BeginGroup(new Rect(Screen.width - hpBG.width - padding, Screen.height - hpBG.height - padding, hpBG.width, hpBG.height));
		GUI.DrawTexture (new Rect(0, 0, hpBG.width, hpBG.height), hpBG);
		
		//Nested begin group, for edge lines
		GUI.BeginGroup(new Rect (5, 6, barWidth - 10, hpFG.height));
		// The texture is drawn at full width, but the enclosing group clips it to barWidth - 10,
		// offset 5 by 6 inside the background, so only the part for the current hp shows.
		GUI.DrawTexture (new Rect(0, 0, hpFG.width, hpFG.height), hpFG);
		GUI.EndGroup();	
		
		GUI.EndGroup();
		
		//Lost screen
		if(hasLost)
		{
			int guiWidth = 200;
			int guiHeight = 160;
			
			float guiXPos = Screen.width * 0.5f;
			float guiYPos = Screen.height * 0.5f;
			
			// The panel is centred by offsetting its half size; with the 150 by 100 button below,
			// the button sits at 25, 30 inside the 200 by 160 panel.
			int halfGW = (int)(guiWidth * 0.5f);
			int halfGH = (int)(guiHeight * 0.5f);
			
			GUI.BeginGroup(new Rect(guiXPos - halfGW, guiYPos - halfGH, guiWidth, guiHeight));
			GUI.Box(new Rect(0, 0, guiWidth, guiHeight), "You ran out of groove!");
			
			
			int buttonWidth = 150;
			int buttonHeight = 100;
			if(GUI.Button(new Rect(halfGW - buttonWidth * 0.5f, halfGH -buttonHeight * 0.5f, buttonWidth, buttonHeight),"Return to titlescreen"))
			{
				// The lose music is stopped before loading the title scene; the win button loads
				// it without stopping any audio.
				loseMusicPlayer.audio.Stop ();
				Application.LoadLevel ("Title");	
			}
			
			
			GUI.EndGroup ();
		
		}
		else if (hasWon)
		{
			int guiWidth = 300;
			int guiHeight = 200;
			
			float guiXPos = Screen.width * 0.5f;
			float guiYPos = Screen.height * 0.5f;
			
			int halfGW = (int)(guiWidth * 0.5f);
			
			int halfGH = (int)(guiHeight * 0.5f);
			
			GUI.BeginGroup(new Rect(guiXPos - halfGW, guiYPos - halfGH, guiWidth, guiHeight));
			GUI.Box(new Rect(0, 0, guiWidth, guiHeight), "You taught them how to groove, you win!");
			
			
			int buttonWidth = 150;
			int buttonHeight = 100;
			
			if(GUI.Button(new Rect(halfGW - buttonWidth * 0.5f, halfGH -buttonHeight * 0.5f, buttonWidth, buttonHeight),"Return to titlescreen"))
				Application.LoadLevel ("Title");	
			
			
			GUI.EndGroup ();
		}
	}
	
	void Update()
	{
		if(!hasLost && !hasWon)
		{
			updateLizards();
			updateCactus();
			updateArrows();
			// The game is won once the song stops playing; the same shutdown as Lost runs but sets
			// hasWon, so OnGUI shows the win panel.
			if(!musicPlayer.audio.isPlaying) //If the song is over
			{
				hasWon = true;
				musicPlayer.audio.Stop ();
				for(int i = 0; i < lizards.Count; i++)
				{
					lizards[i].animation.Stop ();
				}
				tormenter.animation.Stop ();
				animation.Stop ();
			}
		}
		else if(hasLost)
		{
			// Since wait starts at 100 and only grows, the first silent frame already exceeds the
			// threshold, so the lose music restarts whenever it falls silent.
			if(!loseMusicPlayer.audio.isPlaying)
			{
				wait++;
				if(wait > 100)
					loseMusicPlayer.audio.Play ();
			}
		}
		// Runs outside the state checks, so the score text keeps updating after the game ends.
		updateText();
	}
}
