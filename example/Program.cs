using UnityEngine;

// Plays Unity's part for the game's scene: loads it, starts it, and runs the clock for a minute so
// that the queued Invoke calls run. The scripts' log is the output.
GameScene scene = new GameScene();
scene.Start();
Time.Advance(60);
