// Plays the easy level on the headless engine stand-in: loads level 2, steps frames at 60 a second
// until the game is over or ten minutes of game time have passed, and prints what OnGUI draws.
using System;
using System.Linq;
using UnityEngine;

Host.Reset(Environment.TickCount);
Host.Levels[2] = Level.Build;
Application.LoadLevel(2);
Host.Step();

Instancia instancia = GameObject.Find("Instances").GetComponent<Instancia>();
float nextPrint = 0f;
while (!instancia.GameOver && Time.time < 600f)
{
	Host.Step();
	if (Time.time >= nextPrint)
	{
		Console.WriteLine($"[{Time.time,5:0}s] " + Labels());
		nextPrint += 10f;
	}
}
Host.Step();
Console.WriteLine($"[{Time.time,5:0}s] results: " + Labels());

static string Labels()
{
	return string.Join(" | ", Host.Labels.Select(l => l.text ?? l.image.name));
}
