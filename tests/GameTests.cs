/*
 * Drives the game scripts through the Program host. Each test loads a level, sets fields or arrow
 * heights directly, and steps frames with an optional key or button click. It then asserts on
 * score, streak, hp, music and the GUI lines recorded that frame. Time.time and the GUI lines are
 * static and carry across tests, so the assertions rely on elapsed frames rather than absolute
 * times.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time: the engine stand-in holds static state.
public class GameTests
{
	/// <summary>
	/// Load clears the scene and runs Awake and Start, so each test gets fresh objects even though
	/// Time.time keeps rising.
	/// </summary>
	static GameScript StartGame()
	{
		Program.Load("Game");
		return Program.game;
	}

	[Fact]
	public void TitleMusicRepeatsAndButtonsLoadLevels()
	{
		// Start has already run, so the music plays before any frame.
		Program.Load("Title");
		GameObject music = GameObject.scene.Find(o => o.name == "TitleMusic");
		Assert.True(music.audio.isPlaying);
		while (music.audio.isPlaying)
			Program.Frame();
		// Each Frame adds 1/60 s, so the title music is expected to stay silent for 99 frames
		// after ending and restart on the hundredth, about 1.67 s later.
		for (int i = 0; i < 99; i++)
			Program.Frame();
		Assert.False(music.audio.isPlaying);
		Program.Frame();
		Assert.True(music.audio.isPlaying);

		// The click is matched by button text, and the level change is applied only after OnGUI,
		// through Application.requestedLevel.
		Program.Frame(null, "Instructions");
		Assert.Equal("Instructions", Program.level);
		Assert.False(music.audio.isPlaying);

		Program.Load("Title");
		music = GameObject.scene.Find(o => o.name == "TitleMusic");
		Program.Frame(null, "Play Game");
		Assert.Equal("Game", Program.level);
		Assert.False(music.audio.isPlaying);
	}

	[Fact]
	public void InstructionsPlayGameLoadsGame()
	{
		Program.Load("Instructions");
		Program.Frame(null, "Play Game");
		Assert.Equal("Game", Program.level);
	}

	[Fact]
	public void HitsScoreByWindowAndStreak()
	{
		GameScript game = StartGame();
		game.upArrow.transform.position.y = 0.9f;
		Program.Frame(KeyCode.UpArrow);	// perfect, just above the miss line
		Assert.Equal(new[] { 2, 1, 100 }, new[] { game.points, game.streak, game.hp });
		game.leftArrow.transform.position.y = 1.1f;
		Program.Frame(KeyCode.LeftArrow);	// good
		Assert.Equal(new[] { 3, 2 }, new[] { game.points, game.streak });
		game.rightArrow.transform.position.y = 2f;
		Program.Frame(KeyCode.RightArrow);	// outside both windows
		Assert.Equal(new[] { 3, 2 }, new[] { game.points, game.streak });
		Assert.False(game.rightArrowHit);

		game.streak = 4;
		game.hp = 95;
		game.downArrow.transform.position.y = 0.8f;
		// With streak 4, this hit is expected to add 4 points (3 to 7) and 1 hp (95 to 96).
		Program.Frame(KeyCode.DownArrow);	// the fifth in a row scores at the next tier
		Assert.Equal(new[] { 7, 5, 96 }, new[] { game.points, game.streak, game.hp });

		// Over a run of perfect hits every lizard dances
		List<GameObject> dancers = new List<GameObject>();
		for (int i = 0; i < 30; i++)
		{
			// The flag is cleared and the arrow reset each pass, so every press is a fresh hit.
			game.upArrowHit = false;
			game.upArrow.transform.position.y = 1f;
			Program.Frame(KeyCode.UpArrow);
			dancers.AddRange(game.lizards.FindAll(l => l.animation.clip == "Dance"));
		}
		Assert.All(game.lizards, l => Assert.Contains(l, dancers));
	}

	[Fact]
	public void UnhitArrowBelowItsTargetIsAMiss()
	{
		GameScript game = StartGame();
		game.streak = 3;
		game.upArrow.transform.position.y = 0.7f;
		Program.Frame();
		Assert.Equal(new[] { 90, 0 }, new[] { game.hp, game.streak });
		Assert.InRange(game.upArrow.transform.position.y, 3.97f, 8f);
	}

	[Fact]
	public void ScoreTextAndHpBarFollowTheGame()
	{
		GameScript game = StartGame();
		game.points = 40;
		game.streak = 12;
		game.hp = 50;
		Program.Frame();
		Assert.Equal("Score: 40\nStreak: 12 (x4)", game.score.text);
		// The recorded x and y include the enclosing group's offset, which GUI.Show adds.
		Assert.Contains("Group (565, 546, 90, 28)", GUI.lines);
	}

	[Fact]
	public void TenMissesLoseTheRound()
	{
		GameScript game = StartGame();
		for (int i = 0; i < 10; i++)
		{
			game.upArrow.transform.position.y = 0.7f;
			Program.Frame();
			Assert.Equal(i == 9, game.hasLost);
		}
		Assert.Contains("Box (300, 220, 200, 160) You ran out of groove!", GUI.lines);
		Assert.Contains("Button (325, 250, 150, 100) Return to titlescreen", GUI.lines);
		// The lose music starts on the frame after the loss, not on it.
		Assert.False(game.loseMusicPlayer.audio.isPlaying);
		Program.Frame();
		Assert.True(game.loseMusicPlayer.audio.isPlaying);
		Program.Frame(null, "Return to titlescreen");
		Assert.False(game.loseMusicPlayer.audio.isPlaying);
		Assert.Equal("Title", Program.level);
	}

	[Fact]
	public void SongEndingWithHpLeftWinsTheRound()
	{
		GameScript game = StartGame();
		game.hp = 30;
		// Player.isPlaying needs Time.time below its end, so this jump ends the song before the
		// frame runs.
		Time.time += game.musicPlayer.audio.length;
		Program.Frame();
		Assert.Contains("Box (250, 200, 300, 200) You taught them how to groove, you win!", GUI.lines);
		Program.Frame(null, "Return to titlescreen");
		Assert.Equal("Title", Program.level);
	}
}
