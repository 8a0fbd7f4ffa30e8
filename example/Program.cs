/*
 * Builds a small scene of a player, two enemies, a follow camera and trigger zones on the stub
 * engine, then replays text commands from standard input one line at a time. Play turns each line
 * into keys, a mouse position and a frame count, steps the engine that many 1/60-second frames,
 * and prints one status line. Play reads the static objects that Build fills in, so Build must run
 * first; Build resets the engine, so each call starts from an empty scene at time zero.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Build();
for (string line; (line = Console.ReadLine()) != null;)
{
    Play(line);
}

public partial class Program
{
    static GameObject player, playerObj, camera, pauseCanvas, endCanvas, effect;
    static GameObject[] enemies;
    static Health health;

    public static void Build()
    {
        Engine.Reset();
        Input.mousePosition = new Vector3(400, 450, 0);
        var bullet = Make("Bullet");
        bullet.AddComponent<Collider>();
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<BulletScript>().speed = 20;
        // The bullet is kept only as a template. Once it is taken out of the scene it is never
        // updated or hit. Copies made from it with Object.Instantiate still join the scene,
        // because the GameObject constructor adds them.
        Engine.scene.Remove(bullet);

        player = Make("Player");
        player.AddComponent<Collider>();
        playerObj = Make("PlayerObj", 0, 0, player);
        var meleeBox = Trigger(Make("MeleeTriggerBox", 0, 1.5f, playerObj), 1.5f, 1.5f);
        meleeBox.gameObject.AddComponent<MeleeTrigger>().MeleeTriggerBox = meleeBox;
        player.AddComponent<Stab>().MeleeTriggerBox = meleeBox;
        var movement = player.AddComponent<PlayerMovement>();
        movement.movementSpeed = 5;
        movement.playerObj = playerObj;
        movement.Bullet = bullet;
        movement.FirePoint = Make("FirePoint", 0, 1, playerObj);
        health = player.AddComponent<Health>();
        health.healthSlider = Make("HealthSlider").AddComponent<Slider>();
        endCanvas = Make("EndCanvas");
        endCanvas.SetActive(false);
        player.AddComponent<EndGame>().endCanvas = endCanvas;

        camera = Make("MainCamera");
        camera.transform.position = new Vector3(0, 7, -7);
        // This is a 45-degree turn about x: the sine and cosine are of half the angle. It tips the
        // camera's forward down and ahead, so from (0, 7, -7) it looks at the origin.
        camera.transform.rotation = new Quaternion(MathF.Sin(MathF.PI / 8), 0, 0, MathF.Cos(MathF.PI / 8));
        camera.AddComponent<UnityEngine.Camera>();
        // The unqualified Camera is a different type from UnityEngine.Camera. The engine camera
        // above serves Camera.main's ray casts, and this one takes the player transform and a
        // height.
        var follow = camera.AddComponent<Camera>();
        follow.player = player.transform;
        follow.height = 7;

        // One enemy starts 14 ahead of the player on z and the other 9 to its left on x. Each gets
        // a solid default 1x1x1 box plus a 3 by 3 trigger around it.
        enemies = new[] { Make("Enemy", 0, 14), Make("Enemy", -9) };
        foreach (var enemy in enemies)
        {
            enemy.AddComponent<Collider>();
            Trigger(enemy, 3, 3);
            var controller = enemy.AddComponent<EnemyController>();
            controller.Player = player.transform;
            controller.playerHealth = health;
            controller.MinDist = 6;
            enemy.AddComponent<EnemyHealth>();
        }
        // The wall sits at x = 6 and is 60 long on z, centred at z = 20, so it spans z from -10 to
        // 50.
        Make("TrainWalls", 6, 20).AddComponent<Collider>().size = new Vector3(1, 1, 60);
        Trigger(Make("WinSystem", 0, 40), 10, 2);
        pauseCanvas = Make("PauseCanvas");
        pauseCanvas.SetActive(false);
        var pause = Make("GameManager").AddComponent<PauseGame>();
        pause.gameObject.AddComponent<GameManager>();
        pause.canvas = pauseCanvas.transform;
        pause.PlayerMovement = player;
        effect = Make("Effect");
        effect.AddComponent<Destory>();
    }

    static GameObject Make(string name, float x = 0, float z = 0, GameObject parent = null)
    {
        // Each object is tagged with its own name, which is what FindWithTag and CompareTag match.
        // For example, Camera.main finds "MainCamera" this way. With no parent, localPosition is
        // also the world position.
        var made = new GameObject(name) { tag = name };
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, 0, z);
        return made;
    }

    static Collider Trigger(GameObject owner, float x, float z)
    {
        var trigger = owner.AddComponent<Collider>();
        trigger.isTrigger = true;
        trigger.size = new Vector3(x, 1, z);
        return trigger;
    }

    public static void Play(string line)
    {
        // If the line has no number, its keys act for a single frame.
        int frames = 1;
        Input.held.Clear();
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // A word with exactly one comma, with or without a leading @, is a mouse position in
            // pixels, as in "@700,300". float.Parse throws if either half is not a number.
            var at = word.TrimStart('@').Split(',');
            if (at.Length == 2)
            {
                Input.mousePosition = new Vector3(float.Parse(at[0]), float.Parse(at[1]), 0);
            }
            else if (int.TryParse(word, out int count))
            {
                frames = count;
            }
            else
            {
                // Any other word must name a KeyCode in any letter case, or Enum.Parse throws. W,
                // A, S and D come before Escape, so they stay held for every frame of this line.
                // Escape and the mouse buttons go to pressed, which Engine.Frame clears after one
                // frame, so "Mouse0 31" fires once and then runs 30 more frames.
                var key = Enum.Parse<KeyCode>(word, true);
                (key < KeyCode.Escape ? Input.held : Input.pressed).Add(key);
            }
        }
        for (int i = 0; i < frames; i++)
        {
            // Each frame is 1/60 s before timeScale, so "W 60" holds W for one second of game time
            // at the normal scale.
            Engine.Frame(1 / 60f);
        }
        var turn = playerObj.transform.forward;
        // "gone" means the player was removed from the scene; otherwise the line shows its active
        // flag.
        var state = !Engine.scene.Contains(player) ? "gone" : player.activeSelf ? "active" : "inactive";
        var foes = enemies.Select(e => Engine.scene.Contains(e) ? e.GetComponent<EnemyController>().EnemyHealth + " at " + e.transform.position : "gone");
        var bullets = Engine.scene.Where(g => g.tag == "Bullet").Select(g => g.transform.position);
        // The turn is the heading of playerObj's forward in whole degrees: 0 faces +z and 90 faces
        // +x.
        Console.WriteLine($"t {Time.time:F2} player {player.transform.position} {state} turn {MathF.Atan2(turn.x, turn.z) * 180 / MathF.PI:F0}"
            + $" viral {health.PlayerViral}/{health.healthSlider.value} enemies {string.Join(", ", foes)} bullets [{string.Join(", ", bullets)}]"
            + $" melee {player.GetComponent<Stab>().MeleeTriggerBox.enabled} pause {pauseCanvas.activeSelf} end {endCanvas.activeSelf}"
            + $" camera {camera.transform.position} effect {Engine.scene.Contains(effect)}");
    }
}
