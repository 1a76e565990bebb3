// The start: does the host's part for level 0, the main menu (the scene is not shipped), runs it
// for a few seconds, taps Play, and prints what happened. The first argument, if given, is the
// address LoadImage asks for the promotion; by default a port on this machine.
using System;
using UnityEngine;

GameObject controller = new GameObject("Controller");
controller.AddComponent<mainmenu>();
GameObject dialog = new GameObject("ExitDialog");
dialog.transform.localPosition = new Vector3(10f, 0f, 0f);
dialog.AddComponent<ExitDialog>();
LoadImage loader = new GameObject("LoadImage").AddComponent<LoadImage>();
loader.ServerAddress = args.Length > 0 ? args[0] : "http://127.0.0.1:8080";
GameObject play = new GameObject("Play");
tk2dButton button = play.AddComponent<tk2dButton>();
button.targetObject = controller;
button.messageName = "OnPlay";
new GameObject("privacybtn").AddComponent<tk2dButton>();

Console.WriteLine("Main menu starting");
Player.Run(3f);
Console.WriteLine("Music playing: " + GameObject.Find("BgSound").GetComponent<AudioSource>().isPlaying);
Console.WriteLine("Play button at " + play.transform.localPosition + ", scale " + play.transform.localScale);
Console.WriteLine("Tapping Play");
Player.Tap(play);
Player.Run(0.1f);
Console.WriteLine("Level loaded after Play: " + Application.loadedLevel);
