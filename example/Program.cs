// Does the engine's part: builds each level's objects, runs its frames at 60 a second, and
// takes keys and clicks from standard input, one frame a line, printing what is shown.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
	public static string level;
	public static GameScript game;

	// Builds what the level's scene holds, then calls Awake and Start
	public static void Load(string name)
	{
		level = name;
		GameObject.scene.Clear();
		GUI.lines.Clear();
		if (name == "Title")
		{
			TitleScript title = new GameObject("Title").AddComponent<TitleScript>();
			title.musicPlayer = Music("TitleMusic", 20);
			title.customSkin = new GUISkin();
		}
		else if (name == "Instructions")
			new GameObject("Instructions").AddComponent<InstructionScript>();
		else
		{
			game = new GameObject("Cactus").AddComponent<GameScript>();
			game.musicPlayer = Music("GameMusic", 10);
			game.loseMusicPlayer = Music("LoseMusic", 5);
			game.tormenter = new GameObject("Tormenter");
			game.lizards = new List<GameObject> { new GameObject("Lizard1"), new GameObject("Lizard2"), new GameObject("Lizard3") };
			game.leftArrow = Arrow("LeftArrow", -3, 4);
			game.downArrow = Arrow("DownArrow", -1, 5);
			game.upArrow = Arrow("UpArrow", 1, 6);
			game.rightArrow = Arrow("RightArrow", 3, 7);
			game.perfectParticle = new GameObject("PerfectParticle");
			game.score = new GameObject("Score").AddComponent<GUIText>();
			game.hpBG = new Texture2D(220, 40);
			game.hpFG = new Texture2D(200, 28);
		}
		Send("Awake");
		Send("Start");
	}

	static GameObject Music(string name, float seconds)
	{
		GameObject music = new GameObject(name);
		music.audio.length = seconds;
		return music;
	}

	static GameObject Arrow(string name, float x, float y)
	{
		GameObject arrow = new GameObject(name);
		arrow.transform.position = new Vector3(x, y, 0);
		return arrow;
	}

	static void Send(string message)
	{
		foreach (GameObject gameObject in GameObject.scene.ToArray())
			gameObject.SendMessage(message);
	}

	// One frame with the key pressed and the button clicked, if any
	public static void Frame(KeyCode? key = null, string click = null)
	{
		Time.time += 1 / 60f;
		Input.pressed = key;
		GUI.clicked = click;
		GUI.lines.Clear();
		Application.requestedLevel = null;
		Send("Update");
		Send("OnGUI");
		if (Application.requestedLevel != null)
			Load(Application.requestedLevel);
	}

	static void Print()
	{
		Console.WriteLine("== " + level);
		foreach (GameObject gameObject in GameObject.scene)
			Console.WriteLine(gameObject.name + " y=" + gameObject.transform.position.y.ToString("0.00") + (gameObject.animation.isPlaying ? " clip=" + gameObject.animation.clip : "") + (gameObject.audio.isPlaying ? " audio playing" : ""));
		if (level == "Game")
			Console.WriteLine(game.score.text);
		foreach (string line in GUI.lines)
			Console.WriteLine(line);
	}

	// Each line: an arrow key's name, a button's text, a number of empty frames, or nothing for one
	public static void Main()
	{
		Load("Title");
		Frame();
		Print();
		for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
		{
			int frames;
			KeyCode key;
			if (int.TryParse(line, out frames))
				for (int i = 0; i < frames; i++)
					Frame();
			else if (Enum.TryParse(line, out key))
				Frame(key);
			else
				Frame(null, line);
			Print();
		}
	}
}
