/*
 * Builds a scene by hand and plays it through the stub engine. A main menu spawns the music
 * manager, sets its volume and loads Level01, leaving only kept objects. Then a level with ground,
 * ball, coins, checkpoint, enemy, score text and end point is made, wired together and given Awake
 * and Start. Scripted frames set input, or move the ball onto a trigger and call its handler by
 * hand, since the stub runs no physics, and print the ball's position, velocity and score.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// The tag equals the name, so FindGameObjectWithTag finds each object by its name. The GameObject
// constructor already adds a Transform, so only other component types get added here.
T Make<T>(string name, float x, float y, GameObject parent = null) where T : Component, new()
{
	GameObject made = new GameObject(name) { tag = name };
	made.transform.position = new Vector3(x, y, 0);
	made.transform.parent = parent?.transform;
	return made.GetComponent<T>() ?? made.AddComponent<T>();
}
// Taken out of Engine.objects, the template gets no Update or Broadcast, and no tag lookup finds
// it.
Transform Prefab(string name)
{
	Transform prefab = Make<Transform>(name, 0, 0);
	Engine.objects.Remove(prefab.gameObject);
	return prefab;
}
AudioClip Clip(string name) => new AudioClip { name = name, length = 1 };

Transform music = Prefab("MusicManager");
music.gameObject.AddComponent<AudioSource>();
MainMenu menu = Make<MainMenu>("Menu", 0, 0);
menu.musicManagerPrefab = music;
Engine.Broadcast("Start");
menu.setMusicVolume(0.5f);
// StartGame unloads every object not marked kept, so the level below is built after the menu is
// gone.
menu.StartGame("Level01");
Console.WriteLine($"main menu: music volume {MainMenu.musicManager.GetComponent<AudioSource>().volume}, {Application.loadedLevelName} loaded");

// Centred at x 50 and 120 wide, the ground spans x -10 to 110 with its top at y 0, where a ball of
// size 1 at y 0.5 rests.
Make<Collider>("Ground", 50, -0.5f).size = new Vector3(120, 1, 10);
SphereCollider sphere = Make<SphereCollider>("Player", 0, 0.5f);
sphere.size = new Vector3(1, 1, 1);
GameObject ball = sphere.gameObject;
Rigidbody body = ball.AddComponent<Rigidbody>();
ball.AddComponent<AudioSource>();
BallControl02 control = ball.AddComponent<BallControl02>();
(control.Hit01, control.Hit02, control.Hit03) = (Clip("Hit01"), Clip("Hit02"), Clip("Hit03"));
ball.AddComponent<Respawn>().toPlay = Clip("GameOver");
CubeDestruction cube = ball.AddComponent<CubeDestruction>();
cube.wholeCell = Make<Transform>("WholeCell", 0, 0.5f, ball);
cube.fracturedCells = Make<Transform>("FracturedCells", 0, 0.5f);
// Update and tag lookup skip inactive objects, but Broadcast still reaches these cells.
cube.fracturedCells.gameObject.SetActive(false);
Make<CameraControl>("Camera", 0, 0).target = ball.transform;
CoinPickUpScript[] coins = { Make<CoinPickUpScript>("Coin", 4, 0.5f), Make<CoinPickUpScript>("Coin", 6, 0.5f) };
coins[0].particleEffect = coins[1].particleEffect = Prefab("Sparkle");
Checkpoint checkpoint = Make<Checkpoint>("Checkpoint", 10, 0.5f);
Enemy enemy = Make<Enemy>("Enemy", 20, 0.5f);
enemy.gameObject.AddComponent<Animator>();
enemy.player = body;
enemy.particles = Prefab("Burst");
enemy.enemyAnimator = Make<Animator>("EnemyAnimator", 20, 0.5f, enemy.gameObject);
DieOnHit top = Make<DieOnHit>("Top", 20, 1.5f, enemy.gameObject);
KillOnHit side = Make<KillOnHit>("Side", 19, 0.5f, enemy.gameObject);
side.player = ball;
enemy.colliders = Make<Transform>("Colliders", 20, 0.5f, enemy.gameObject).gameObject;
Text score = Make<Text>("ScoreText", 0, 0);
score.gameObject.AddComponent<TotalCoinsText>();
ScriptGUI gui = Make<ScriptGUI>("GUI", 0, 0);
gui.musicManagerPrefab = music;
EndPoint end = Make<EndPoint>("EndPoint", 40, 0.5f);
end.loader = gui;
// Awake reaches every object before Start does; the menu was unloaded above and gets neither.
Engine.Broadcast("Awake");
Engine.Broadcast("Start");

void Step(string what, int frames = 1)
{
	// Each frame is 0.1 s, so Step(..., 5) covers half a second of game time.
	for (int i = 0; i < frames; i++) Engine.Step(0.1f);
	Console.WriteLine($"{what}: position {ball.transform.position}, velocity {body.velocity}, {score.text}");
}
void MoveTo(Component target) => ball.transform.position = target.transform.position;

control.OnCollisionEnter();
Step("lands on the ground");
// Input.axes is never cleared, so the axis stays at 1 for every later frame, while keysDown and
// keysUp last only one Step.
Input.axes["Horizontal"] = 1;
Step("rolls right", 5);
Input.keysDown.Add("w");
Step("W: jumps");
Input.keysUp.Add("w");
Step("W released");
foreach (CoinPickUpScript coin in coins)
{
	MoveTo(coin);
	coin.OnTriggerEnter(sphere);
	Step("takes a coin");
}
MoveTo(checkpoint);
checkpoint.OnTriggerEnter(sphere);
Step("passes the checkpoint");
MoveTo(side);
side.OnTriggerEnter();
Step("runs into the enemy's side");
Step("respawns at the checkpoint", 10);
MoveTo(top);
top.OnTriggerEnter();
Step("stomps the enemy");
ball.transform.position = new Vector3(30, -9, 0);
Step("falls below -8");
Step("respawns at the checkpoint", 11);
MoveTo(end);
end.OnTriggerEnter(sphere);
Step($"reaches the end point, level {Application.loadedLevel} loaded");
