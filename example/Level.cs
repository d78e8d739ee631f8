// The host's part for the level scene: lays it out as the level's scene file would, wires the
// fields that the inspector would, registers the ExitPanel prefab and sets the build list.
using System.Reflection;
using EZCameraShake;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Layer index of the ground object; PlayerMovment gets it as the mask 1 &lt;&lt; 8 = 256, and
/// Physics.Raycast tests only colliders whose layer bit is in that mask.
/// </summary>
public static class Level
{
    public const int GroundLayer = 8;

    /// <summary>
    /// Must run before any scene load, because SceneManager.LoadScene rejects every index while the
    /// build list is empty. Register then takes the ExitPanel object and its children out of the
    /// scene lists, so only Resources.Load("ExitPanel") reaches it.
    /// </summary>
    public static void Install()
    {
        string[] names = new string[60];
        for (int i = 0; i < names.Length; i++)
        {
            // Names count from one and indexes from zero, so index 0 is "lv1" and
            // LoadScene("lv60") loads index 59.
            names[i] = "lv" + (i + 1);
        }
        Host.SetBuildList(names, Build);
        GameObject exitPanel = new GameObject("ExitPanel");
        exitPanel.AddComponent<ExitPanelUI>();
        Host.Register("ExitPanel", exitPanel);
    }

    public static void Run(int frames, float delta = 1 / 60f)
    {
        for (int i = 0; i < frames; i++)
        {
            // Game time moves by delta times Time.timeScale: Run(120) at the default 1/60 s and
            // timeScale 1 moves Time.time on by 2 s.
            Host.RunFrame(delta);
        }
    }

    // Sets a field as the scene file would, serialized private fields included.
    public static void Set(object target, string field, object value)
    {
        // GetField finds a private field only when it is declared on the target's runtime type
        // itself. A name it cannot find gives null, and SetValue then throws
        // NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    public static GameObject Put(string name, Vector3 position, Transform parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent;
        g.transform.position = position;
        // When Host.Layout wakes the behaviours held back during the build, it skips an object
        // made inactive here, and its children too.
        g.SetActive(active);
        return g;
    }

    static T Ui<T>(string name, GameObject panel) where T : Component
    {
        return Put(name, Vector3.zero, panel.transform).AddComponent<T>();
    }

    static Stat Bar(string name, GameObject panel)
    {
        // Returns the Stat, which Set stores in the private bar fields of PowerHole and
        // GameManager.
        GameObject bar = Put(name, Vector3.zero, panel.transform);
        bar.AddComponent<Image>();
        return bar.AddComponent<Stat>();
    }

    /// <summary>
    /// Loader for every build index; buildIndex is not read, so all levels get this layout.
    /// Host.RunFrame calls it inside Host.Layout, so each behaviour's fields, wired after its
    /// AddComponent, are in place before its Awake and OnEnable run.
    /// </summary>
    static void Build(int buildIndex)
    {
        GameObject canvas = Put("Canvas", Vector3.zero);
        GameObject mainMenu = Put("MainMenu", Vector3.zero, canvas.transform);
        GameObject gamePlay = Put("GamePlayPanel", Vector3.zero, canvas.transform, false);
        GameObject lose = Put("LosePanel", Vector3.zero, canvas.transform, false);
        GameObject win = Put("WinPanel", Vector3.zero, canvas.transform, false);
        GameObject pause = Put("PausePanel", Vector3.zero, canvas.transform, false);
        GameObject settings = Put("SettingsPanel", Vector3.zero, canvas.transform, false);
        Ui<Button>("Btn_privacy", settings);

        GameObject sounds = Put("Sounds", Vector3.zero);
        sounds.AddComponent<AudioSource>();
        SoundPlayer soundPlayer = sounds.AddComponent<SoundPlayer>();
        soundPlayer.Clips = new[] { new AudioClip { name = "win" }, new AudioClip { name = "death" } };

        GameObject mainCamera = Put("Main Camera", new Vector3(0, 20, 0));
        mainCamera.tag = "MainCamera";
        Camera camera = mainCamera.AddComponent<Camera>();
        // On the stub's 1920-pixel-high screen one pixel is 2 × 10 / 1920 = 1/96 world unit, so
        // the 1080-pixel width spans 11.25 units centred on the camera's x of 0.
        camera.orthographicSize = 10;
        mainCamera.AddComponent<CameraShaker>();

        GameObject ground = Put("Ground", Vector3.zero);
        ground.layer = GroundLayer;
        // Pointer rays point straight down, and this box stops them on the plane y = 0 wherever
        // |x| ≤ 500 and |z| ≤ 8.
        ground.AddComponent<BoxCollider>().size = new Vector3(1000, 0, 16);

        GameObject finishBar = Put("FinishBar", new Vector3(40, 0, 0));
        Put("WinBar", new Vector3(40, 0, 0));
        GameObject finish = Put("Finish", new Vector3(40, 0.5f, 0));
        finish.tag = "Finish";
        finish.AddComponent<Collider>();

        GameObject ball = Put("DefencePlayer", new Vector3(-1.95f, 0.5f, 0));
        ball.AddComponent<Animator>();
        ball.AddComponent<DefencePlayer>().Sounds = soundPlayer;

        GameObject hole = Put("Player", new Vector3(5, 0, 0));
        hole.AddComponent<Rigidbody>();
        Animator holeAnimator = hole.AddComponent<Animator>();
        GameObject holeModel = Put("Hole", hole.transform.position, hole.transform);
        holeModel.AddComponent<Renderer>();

        // Each enemy has a model child, so the power bar's maximum is the number of enemies.
        GameObject enemies = Put("Enemies", Vector3.zero);
        GameObject spots = Put("Spots", Vector3.zero);
        for (int i = 1; i <= 6; i++)
        {
            // Enemy i stands at x = 8 + 5i, from 13 for i = 1 to 38 for i = 6, all short of the
            // finish at x = 40.
            Vector3 at = new Vector3(8 + 5 * i, 0.5f, 2);
            GameObject enemy = Put("Enemy " + i, at, enemies.transform);
            enemy.tag = "Enemy";
            enemy.AddComponent<Collider>();
            Put("Model", at, enemy.transform);
            EnemyMovement walk = enemy.AddComponent<EnemyMovement>();
            walk.speed = 1;
            walk.startWaitTime = 1;
            // The two spots are the enemy's own place and a point 4 units toward −z, so z = 2 and
            // z = −2. They are kept under Spots, not under the enemy.
            walk.moveSpots = new[] { Put("Spot", at, spots.transform).transform, Put("Spot", at - new Vector3(0, 0, 4), spots.transform).transform };
        }

        PowerHole power = Put("PowerHole", Vector3.zero).AddComponent<PowerHole>();
        power.ListOfEnemies = enemies;
        power.startWaitTime = 2;
        power.Player = holeAnimator;
        // ProwerBar is a private field, so Set writes it by name.
        Set(power, "ProwerBar", Bar("PowerBar", gamePlay));
        Put("EnemyDown", Vector3.zero).AddComponent<EnemyDown>().PowerBar = power;

        PlayerMovment movement = hole.AddComponent<PlayerMovment>();
        movement.speed = 4;
        movement.Hole = holeModel;
        movement.mainCamera = camera;
        movement.groundLayer = 1 << GroundLayer;
        movement.Powerbar = power;

        GameManager manager = Put("GameManager", Vector3.zero).AddComponent<GameManager>();
        manager.MainMenu = mainMenu;
        manager.GamePlayPanel = gamePlay;
        manager.LosePanel = lose;
        manager.WinPanel = win;
        manager.PausePanel = pause;
        manager.SettingsPanel = settings;
        manager.Player = hole;
        manager.DefencePlayer = ball;
        manager.FinishBar = finishBar;
        manager.Sounds = soundPlayer;
        manager.ContinueButton = Put("ContinueButton", Vector3.zero, lose.transform);
        manager.CurrentLv = Ui<Text>("CurrentLv", gamePlay);
        manager.NextLv = Ui<Text>("NextLv", gamePlay);
        manager.CurrentLvLose = Ui<Text>("CurrentLvLose", lose);
        manager.NextLvLose = Ui<Text>("NextLvLose", lose);
        manager.CurrentLvLoseBar = Ui<Text>("CurrentLvLoseBar", lose);
        manager.PassedLv = Ui<Text>("PassedLv", win);
        Set(manager, "ProgressBar", Bar("ProgressBar", gamePlay));
        Set(manager, "ProgressBarLose", Bar("ProgressBarLose", lose));
        manager.ParticlesOne = Put("ParticlesOne", Vector3.zero).AddComponent<ParticleSystem>();
        manager.ParticlesTwo = Put("ParticlesTwo", Vector3.zero).AddComponent<ParticleSystem>();
    }
}
