using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the start as a player would: a freshly loaded scene, typed commands, what it prints.</summary>
static class Game
{
	public static string Printed => output.ToString();
	static StringWriter output;

	public static void Start(string scene, params string[] commands)
	{
		// A fresh run of the program: the engine's statics as at its start.
		Time.timeScale = 1;
		SkipBtn.DisplayStory = false;
		WeaponScript.firePressed = WeaponScript.aimPressed = WeaponManager.changePressed = false;
		Input.axes.Clear();
		PlayerPrefs.SetInt("Music", 0);
		PlayerPrefs.SetInt("Sound", 0);
		output = new StringWriter();
		Console.SetOut(output);
		Program.Load(scene);
		Run(commands);
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	public static GameObject Object(string name) => GameObject.all.First(g => g.name == name);
	public static bool Live(string name) => GameObject.all.Any(g => g.name == name && g.activeInHierarchy);
	public static T Get<T>(string name) where T : Component => Object(name).GetComponent<T>();
	public static string Texture(string name) => Get<GUITexture>(name).texture.name;
	public static string Playing(string name) => Get<Animation>(name).playing;
	public static bool Shooting(string name) => Get<Enemy>(name).isShootingAvailable;
}
