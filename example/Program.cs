// Does the engine's part for the scripts: builds the scene, runs frames, feeds input and prints
// what each job does.
using System;
using UnityEngine;
using UnityEngine.UI;

// Drives the scene step by step. A first Engine.Frame sends Start. After that, each block calls
// player or sound methods, or presses keys and runs a frame, then prints the result through the
// local functions Velocity and Volumes. All steps share one body and one sound manager, so a block
// sets the velocity it needs before acting.
Scene scene = new Scene();
PlayerController player = scene.player1;
Rigidbody2D body = player.gameObject.GetComponent<Rigidbody2D>();
Movement movement = player.gameObject.GetComponent<Movement>();
SoundManager sound = SoundManager.activeInstance;

Console.WriteLine("== first frame: Start");
Console.WriteLine("hidden object active before start: " + scene.hidden.activeSelf);
Engine.Frame();
Console.WriteLine("hidden object active after start: " + scene.hidden.activeSelf);
Console.WriteLine("player numbers: " + scene.player1.ControlPlayer + ", " + scene.player2.ControlPlayer);
// PlayerPrefs keeps a file in the working directory, so the volumes the keys save further down are
// what the next run loads here.
Volumes("volumes loaded from the last save");

Console.WriteLine("== move");
player.Move(1);
Velocity("Move(1)");
// This is faster than the speed of 5 that PlayerTests expects from Move, and those tests expect
// the 8 to be kept.
body.velocity = new Vector2(8, 0);
player.Move(-1);
Velocity("Move(-1) while faster than the limit");
body.velocity = new Vector2(0, 0);
movement.DisableMovement();
player.Move(1);
Velocity("Move(1) after DisableMovement");
movement.EnableMovement();
player.Move(-1);
Velocity("Move(-1) after EnableMovement");

Console.WriteLine("== dash");
player.Dash(new Vector2(1, 1));
Velocity("Dash(1, 1)");

Console.WriteLine("== jump, leaving the ground and landing");
body.velocity = new Vector2(2, 0);
player.Jump();
Velocity("Jump() on the ground");
body.Separate(scene.ground);
Engine.Frame();
// Resets the velocity so that a refused jump prints y 0 rather than the earlier jump's 10.
body.velocity = new Vector2(2, 0);
player.Jump();
Velocity("Jump() after leaving the ground");
body.Touch(scene.player2.gameObject, new Vector2(-2, 0));
Engine.Frame();
body.Separate(scene.player2.gameObject);
player.Jump();
Velocity("Jump() after standing on the other player");
// The contact point's y of 1.5 is above the player's position y of 0.5 set by Scene.
body.Touch(scene.ground, new Vector2(-2, 1.5f));
Engine.Frame();
player.Jump();
Velocity("Jump() after touching ground above only");
// Separate ends every contact with the ground, including the one at y 1.5, so only the new contact
// at y 0 is sent as a stay.
body.Separate(scene.ground);
body.Touch(scene.ground, new Vector2(-2, 0));
Engine.Frame();
player.Jump();
Velocity("Jump() after leaving and landing on the ground again");

Console.WriteLine("== dive");
body.velocity = new Vector2(3, 0);
player.JumpDive(-1);
player.JumpDive(-1);
Velocity("JumpDive(-1) twice");
player.JumpDive(1);
Velocity("JumpDive(1)");

Console.WriteLine("== control lock");
player.DisableControls();
player.Jump();
player.JumpDive(-1);
player.Move(-1);
player.Dash(new Vector2(-1, -1));
Velocity("Jump, JumpDive, Move and Dash after DisableControls");
player.EnableControls();
player.Move(-1);
Velocity("Move(-1) after EnableControls");

Console.WriteLine("== keyboard volume: Minus and LeftBracket, then RightBracket");
// Both keys count in the next frame. Frame ends by clearing pressed keys, so RightBracket needs a
// frame of its own.
Input.Press(KeyCode.Minus);
Input.Press(KeyCode.LeftBracket);
Engine.Frame();
Input.Press(KeyCode.RightBracket);
Engine.Frame();
Volumes("after the keys, saved");

Console.WriteLine("== slider and set volume");
Slider slider = new GameObject("slider").AddComponent<Slider>();
sound.AdjustMasterVolumeDown(slider);
Console.WriteLine("slider after AdjustMasterVolumeDown: " + slider.value);
slider.minValue = 0.2f;
slider.value = 0.1f;
sound.SetSFXVolume(slider);
sound.SetMusicVolume(1.5f);
Volumes("SetSFXVolume(slider at 0.1, range 0.2..1), SetMusicVolume(1.5)");
// SoundTests expects each volume to move by the amount and be clamped to 0..1, for example music
// 1.5 - 0.3 = 1.2, which becomes 1.
sound.AdjustAllVolume(-0.3f);
Volumes("AdjustAllVolume(-0.3)");

Console.WriteLine("== revert to the saved volumes");
// Set and slider calls aren't saved, so this returns to the values the keys saved.
sound.RevertVolume();
Volumes("RevertVolume");

Console.WriteLine("== sound effects");
sound.PlayCheer();
sound.PlayCrow();
sound.PlayDash();
sound.PlayJump();
sound.PlayPunch();
sound.PlaySwing();
sound.PlayTransformSuper();
sound.PlaySceaming();

Console.WriteLine("== music fade-out");
body.Separate(scene.ground);
scene.player2.gameObject.GetComponent<Rigidbody2D>().Separate(scene.ground);
sound.StopBackground();
// Uses frames of 0.1 s until the fade calls Stop, which clears isPlaying.
while (sound.backgroundSource.isPlaying)
{
    Engine.Frame(0.1f);
    Console.WriteLine("background volume " + sound.backgroundSource.volume);
}
sound.PlayBackground();

void Velocity(string what)
{
    Console.WriteLine(what + ": velocity (" + body.velocity.x + ", " + body.velocity.y + ")");
}

// AudioSource clamps its volume to 0..1, so a source can differ from a setting above 1.
void Volumes(string what)
{
    Console.WriteLine(what + ": master " + sound.masterVolume + ", sfx " + sound.sfxVolume + ", music " +
        sound.musicVolume + "; sources: sound " + sound.soundSource.volume + ", screaming " +
        sound.screamingSource.volume + ", background " + sound.backgroundSource.volume + ", menu " +
        sound.menuSource.volume);
}
