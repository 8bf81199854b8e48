/*
 * Builds the scene in code and wires it as the inspector would. It creates a ground object, and
 * two players that each touch it and carry Player, Movement, Jump and PlayerController. It adds an
 * inactive object that a ShowOnStartup targets, and a sound manager with four sources and a clip
 * in each AudioClip field.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's scene built in code and wired as the inspector wires it: a ground, two players
/// standing on it, an object hidden until start and a sound manager.
/// </summary>
public class Scene
{
    public GameObject ground;
    public PlayerController player1;
    public PlayerController player2;
    public GameObject hidden;

    public Scene()
    {
        // Drops any earlier scene's components from the frame loop, so the old objects get no more
        // messages.
        Engine.Clear();
        ground = new GameObject("ground");
        player1 = AddPlayer(1, -2);
        player2 = AddPlayer(2, 2);

        hidden = new GameObject("hidden");
        hidden.SetActive(false);
        ShowOnStartup showOnStartup = new GameObject("startup").AddComponent<ShowOnStartup>();
        // AddComponent sends Awake at once, so targets, sources and clips assigned afterwards are
        // seen only from Start on.
        showOnStartup.target = hidden;

        SoundManager soundManager = new GameObject("sound manager").AddComponent<SoundManager>();
        soundManager.soundSource = new GameObject("sound").AddComponent<AudioSource>();
        soundManager.menuSource = new GameObject("menu").AddComponent<AudioSource>();
        soundManager.backgroundSource = new GameObject("background").AddComponent<AudioSource>();
        soundManager.screamingSource = new GameObject("screaming").AddComponent<AudioSource>();
        foreach (FieldInfo field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            // Each clip is named after its field, and that name is what a played clip prints.
            field.SetValue(soundManager, new AudioClip(field.Name));
        }
    }

    private PlayerController AddPlayer(int number, float x)
    {
        GameObject player = new GameObject("player " + number);
        // Contacts are placed at y 0, below this y of 0.5, and jump tests compare the two.
        player.transform.position = new Vector3(x, 0.5f);
        player.AddComponent<Rigidbody2D>().Touch(ground, new Vector2(x, 0));
        // The number goes into Player's non-public field after its Awake, and tests expect
        // ControlPlayer to equal it.
        typeof(Player).GetField("playerNumber", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(player.AddComponent<Player>(), number);
        Movement movement = player.AddComponent<Movement>();
        Jump jump = player.AddComponent<Jump>();
        PlayerController controller = player.AddComponent<PlayerController>();
        controller.JumpAction = jump;
        controller.MovementAction = movement;
        controller.DashAction = movement;
        return controller;
    }
}
