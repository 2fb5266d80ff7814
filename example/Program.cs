// The start: does the Unity engine's part for one race. It builds the race level in code, as a
// scene would hold it, from blank placeholder prefabs, textures and clips, runs its frames on the
// engine stand-in, and plays the physics engine's and the finish line's part.
// dotnet run --project example -- [character 1-10] [level 1-12] [tilt]
using System;
using System.Globalization;
using UnityEngine;

// Arguments are read by position, and a missing one keeps its default. Text that is not a number
// makes int.Parse or float.Parse throw. Tilt is parsed with the invariant culture, so "0.1" reads
// the same on any machine.
Controller.Player = args.Length > 0 ? int.Parse(args[0]) : 1;
Controller.level = args.Length > 1 ? int.Parse(args[1]) : 1;
float tilt = args.Length > 2 ? float.Parse(args[2], CultureInfo.InvariantCulture) : 0;

// The parent is set before the local position because assigning a parent keeps the world position.
// Setting localPosition first would have it converted and changed.
GameObject Child(string name, GameObject parent, Vector3 localPosition)
{
    GameObject child = new GameObject(name);
    child.transform.parent = parent.transform;
    child.transform.localPosition = localPosition;
    return child;
}

GameObject player = new GameObject("Player") { tag = "Player" };
player.transform.position = new Vector3(1.6f, 0, 0);
Player_Handle rider = player.AddComponent<Player_Handle>();
// Every public AudioClip field of Player_Handle gets a placeholder named after the field, so no
// sound the script plays is null.
foreach (var field in typeof(Player_Handle).GetFields())
    if (field.FieldType == typeof(AudioClip))
        field.SetValue(rider, new AudioClip { name = field.Name });
// Each name must be a public field of Player_Handle, or GetField gives null and SetValue throws.
// The prefab takes the same name, so its copies appear as NAME(Clone), which the end of the run
// searches for.
foreach (string table in new[] { "scoretable_next", "scoretable_ending", "scoretable_restart", "score_medium", "score_big", "effect_crash" })
    typeof(Player_Handle).GetField(table).SetValue(rider, GameObject.Prefab(table));
AudioSource engine = player.AddComponent<AudioSource>();
Collider riderCollider = player.AddComponent<Collider>();

Player_Emitter emitter = Child("Player_Emitter", player, new Vector3(0, 0, 0)).AddComponent<Player_Emitter>();
emitter.player = new GameObject[10];
for (int i = 1; i <= 10; i++)
{
    // Prefabs stay out of the scene together with their children. None of these models' scripts
    // get Start or Update until a copy is made. The "00" format gives the names Player_01 to
    // Player_10.
    GameObject model = emitter.player[i - 1] = GameObject.Prefab("Player_" + i.ToString("00"));
    model.AddComponent<Animation>();
    Material[] materials = model.AddComponent<Renderer>().materials = new Material[7];
    for (int slot = 0; slot < 7; slot++)
        materials[slot] = new Material { name = "Material_" + slot };
    Player_Texture texture = model.AddComponent<Player_Texture>();
    foreach (var field in typeof(Player_Texture).GetFields())
        field.SetValue(texture, new Texture { name = field.Name });
    Skate_Instantiate skates = Child("Skate", model, new Vector3(0, 0, 0)).AddComponent<Skate_Instantiate>();
    skates.skate = new GameObject[10];
    for (int j = 1; j <= 10; j++)
        skates.skate[j - 1] = GameObject.Prefab("Skate_" + j.ToString("00"));
}

new GameObject("Player_Shadow").AddComponent<PlayerShadow>();

GameObject rivalEmitter = new GameObject("Challenger_Emitter");
rivalEmitter.transform.position = new Vector3(2, 0, 0);
Challenger_Emitter rivals = rivalEmitter.AddComponent<Challenger_Emitter>();
rivals.challenger = new GameObject[12];
for (int i = 1; i <= 12; i++)
{
    // Rival i gets 0.05 × i, so Challenger_03 gets 0.15 and Challenger_12 gets 0.6.
    GameObject rival = rivals.challenger[i - 1] = GameObject.Prefab("Challenger_" + i.ToString("00"));
    // Each level's rival accelerates harder than the last.
    rival.AddComponent<Challenger>().acceleration_01 = 0.05f * i;
    rival.AddComponent<Collider>();
    Child("Challenger_Object", rival, new Vector3(0, 0, 0)).AddComponent<Animation>();
}

// The chase camera rides under the rider, its x held at 2, facing a point that follows the rider's x.
GameObject cameraPoint = Child("Camera_Point", player, new Vector3(0, 0, 0.6f));
cameraPoint.AddComponent<Camera_Point>();
GameObject camera = Child("Camera", cameraPoint, new Vector3(0, 1.5f, -4));
camera.AddComponent<Camera_Lock_X>();
camera.AddComponent<LookAt_Player_Object>();
Child("Target_Y", player, new Vector3(0, 0, 0));
GameObject cameraTarget = Child("Camera_Target", player, new Vector3(0, 0, 3));
cameraTarget.AddComponent<LookAt>();
Child("Target_X", cameraTarget, new Vector3(0, 0, 0));

// Fifty frames run with canPlay still false, so every live script runs Start and its pre-race
// Updates before the tilt and the start are set. The Find below needs an object named Challenger
// to exist by then, or reading its transform throws.
Engine.Run(1);
Input.acceleration = new Vector3(0, tilt, 0);
Controller.canPlay = true;
Transform challenger = GameObject.Find("Challenger").transform;
bool touching = false;
// 1000 frames of 0.02 s each make 20 simulated seconds.
for (int frame = 1; frame <= 1000; frame++)
{
    Engine.Frame();
    Vector3 gap = challenger.position - player.transform.position;
    // Overlap is judged in x and z only, within half a unit each way; height is ignored.
    bool meet = Math.Abs(gap.x) < 0.5f && Math.Abs(gap.z) < 0.5f;
    // The trigger is called only on the frame the overlap begins, the way a physics engine raises
    // one enter event, so riding side by side calls it once.
    if (meet && !touching)
        challenger.GetComponent<Challenger>().OnTriggerEnter(riderCollider);
    touching = meet;
    // Every 50th frame is one simulated second, and frame / 50 is integer division, giving 1 to
    // 20.
    if (frame % 50 == 0)
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0,2} s  rider x {1:0.00} z {2:0.00} speed {3:0.00} pitch {4:0.00}  rival z {5:0.00} speed {6:0.00}  score {7}",
            frame / 50, player.transform.position.x, player.transform.position.z, Player_Handle.speed, engine.pitch,
            challenger.position.z, Challenger.challenger_speed, Controller.score));
}

// Without a crash, whichever is further along z wins, and equal z counts as a loss.
if (Player_Handle.crashed)
    Console.WriteLine("The rider crashed into the rival.");
else
    player.SendMessage(player.transform.position.z > challenger.position.z ? "Finish_Win" : "Finish_Lose");
// A further 75 frames let the finish's delayed steps run, such as a score table that shows one
// second later.
Engine.Run(1.5f);
foreach (string table in new[] { "scoretable_next", "scoretable_ending", "scoretable_restart" })
    if (GameObject.Find(table + "(Clone)") != null)
        Console.WriteLine("Table: " + table);
Console.WriteLine("Level " + Controller.level + ", score " + Controller.score);
