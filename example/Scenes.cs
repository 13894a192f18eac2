// The game's build scenes, made in code as the Unity editor holds them: the objects, their
// components and the values the Inspector sets. Missing art (sounds, override controllers) is a
// blank placeholder with a name.
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
    const int GroundLayer = 8, PlayerLayer = 9;

    /// <summary>
    /// Called by Engine.Load after the old objects are cleared; indexes 0 and 2 build the same
    /// menu, and an index not handled here leaves an empty scene.
    /// </summary>
    public static void Build(int buildIndex)
    {
        if (buildIndex == 0 || buildIndex == 2)
        {
            var menu = new GameObject("Menu");
            menu.AddComponent<Menu>().text_puan = menu.AddComponent<Text>();
        }
        if (buildIndex == 1)
            GameScene();
        if (buildIndex == 3)
            new GameObject("Menu").AddComponent<MenuOldun>();
        if (buildIndex == 4)
        {
            var sample = new GameObject("DropdownSample");
            var script = sample.AddComponent<DropdownSample>();
            var withPlaceholder = new GameObject("DropdownWithPlaceholder").AddComponent<TMP_Dropdown>();
            // Starts at -1, with no option picked, while the other dropdown keeps its default of
            // 0.
            withPlaceholder.value = -1;
            Set(script, "text", sample.AddComponent<TextMeshProUGUI>(),
                "dropdownWithoutPlaceholder", new GameObject("Dropdown").AddComponent<TMP_Dropdown>(),
                "dropdownWithPlaceholder", withPlaceholder);
        }
    }

    static void GameScene()
    {
        var ground = Make("Ground");
        ground.layer = GroundLayer;
        // A solid, non-trigger box one unit thick whose top lies at y = 0 and which spans -100 to
        // 100 in x and z, so it is the floor that CharacterController.Move lands on and that the
        // ground mask finds.
        var groundBox = Box(ground, false);
        groundBox.center = new Vector3(0, -0.5f, 0);
        groundBox.size = new Vector3(200, 1, 200);

        var player = Make("KarakterKontrolcusu");
        player.layer = PlayerLayer;
        player.AddComponent<CharacterController>();
        var movement = player.AddComponent<KarakterHareketleri>();
        // Each value must have the field's exact type, since FieldInfo.SetValue throws on a
        // mismatch: 2f, not 2, and a LayerMask, not an int. The ground mask here is 1 << 8 = 256.
        Set(movement, "hareketHızı", 2f, "yurumeHızı", 2f, "KosmaHızı", 3f, "yerMesafe", 0.3f,
            "yerMaskesi", (LayerMask)(1 << GroundLayer), "yercekimi", -9.81f);
        movement.clip = Clip("start");
        player.AddComponent<OyuncuAttack>().kombo = new List<OyuncuSaldırıSo>
        {
            new OyuncuSaldırıSo { animatorOv = Override("Kombo1") },
            new OyuncuSaldırıSo { animatorOv = Override("Kombo2") },
            new OyuncuSaldırıSo { animatorOv = Override("Kombo3") },
        };
        player.AddComponent<AudioSource>();

        // A child of the controller object, so it moves with it; being the object tagged Player,
        // FindGameObjectWithTag("Player") returns this child rather than its parent.
        var hero = Make("Chr_FantasyHero_Preset_105", player.transform);
        hero.tag = "Player";
        var animator = hero.AddComponent<Animator>();
        // Playing the OyuncuHasar state makes IsTag("Hasar") true; a state not listed is tagged
        // with its own name.
        animator.stateTags["OyuncuHasar"] = "Hasar";
        hero.AddComponent<animasyonlar>();
        var health = hero.AddComponent<CanKontrolcuOyuncu>();
        health.can = 100;
        health.canbarı = Make("PlayerBar").AddComponent<Image>();
        hero.AddComponent<HasarKontroluOyuncu>().hasar = new List<HasarOyuncuSo>
        {
            new HasarOyuncuSo { animatorOv = Override("OyuncuHasar"), damage = 10 },
        };
        var swordSwitch = hero.AddComponent<KılıcCarpısmaAktiflestir>();
        hero.AddComponent<CapsuleCollider>();
        hero.AddComponent<AudioSource>();
        // A trigger box that starts disabled; the same object is handed to the health script and
        // to the switch script below.
        var sword = Make("Sword", hero.transform, 0.5f, 1, 0.5f);
        Box(sword, true, false);
        sword.AddComponent<DusmanCarpısma>().clip = Clip("hit");
        sword.AddComponent<BossCollider>();
        sword.AddComponent<AudioSource>();
        health.kılıc = sword;
        swordSwitch.KılıcCarpısma = sword;
        swordSwitch.CharaterController = player;
        swordSwitch.clip = Clip("swing");

        // World position (0, 1.6, -3), which is also its offset from the player at the origin.
        var camera = Make("Camera", player.transform, 0, 1.6f, -3).AddComponent<Camera>();
        var look = camera.gameObject.AddComponent<CameraMovement>();
        Set(look, "mouseSensivity", 100f);
        look.animator = animator;

        Enemy("Enemy1", 0, 12, camera);
        Enemy("Enemy2", -30, 30, camera);

        // The boss root and its model both sit at z = 40, so the model's local offset is zero; the
        // hitboxes and strike boxes at z = 38 stand two units toward the origin.
        var boss = Make("Boss", null, 0, 0, 40);
        boss.AddComponent<BossController>().Player = player;
        var bossModel = Make("BossModel", boss.transform, 0, 0, 40);
        var bossAnimator = bossModel.AddComponent<Animator>();
        var bossHealth = bossModel.AddComponent<HealthManagerBoss>();
        bossHealth.max_health = 200;
        bossHealth.healtbar = Make("BossBar").AddComponent<Image>();
        bossHealth.healtbar_red = Make("BossBarRed").AddComponent<Image>();
        Set(bossHealth, "controller", boss);
        bossModel.AddComponent<Boss_to_Player_Collider>();
        // Enabled trigger boxes, told apart only by their tags.
        foreach (var (name, tag) in new[] { ("BossHands", "HandsDamage"), ("BossBody", "BodyHitbox"), ("BossHead", "HeadHitbox") })
            Box(Make(name, bossModel.transform, 0, 1, 38), true).tag = tag;
        // The strike boxes start disabled, each dealing 20.
        foreach (var (name, tag) in new[] { ("BossTailStrike", "Tail"), ("BossHandsStrike", "Hands"), ("BossHeadStrike", "Head") })
        {
            var strike = Make(name, bossModel.transform, 0, 1, 38);
            strike.tag = tag;
            Box(strike, true, false);
            strike.AddComponent<DusmandanOyuncuyaHasarVerici>().verilenHasar = 20;
        }
        // Zones under, in front of (z = 36) and behind (z = 44) the boss each get a trigger box
        // and share the model's animator.
        var under = Box(Make("BossUnder", boss.transform, 0, 0, 40), true).gameObject.AddComponent<Boss_Under>();
        under.animator = bossAnimator;
        under.transformer = boss;
        Box(Make("BossFront", boss.transform, 0, 0, 36), true).gameObject.AddComponent<FrontAttack>().animator = bossAnimator;
        Box(Make("BossTailZone", boss.transform, 0, 0, 44), true).gameObject.AddComponent<TailAttack>().animator = bossAnimator;

        // The arrow is a prefab: made, then kept outside the scene.
        var arrow = new GameObject("Arrow");
        // The GameObject constructor adds every object to Engine.objects; removing it here keeps
        // it out of frames, Find and Send, while Instantiate can still copy it into the scene. Its
        // Rigidbody is what the trap is given.
        Engine.objects.Remove(arrow);
        var arrowBody = arrow.AddComponent<Rigidbody>();
        arrow.AddComponent<OkuYoket>();
        Box(arrow, true);
        arrow.AddComponent<DusmandanOyuncuyaHasarVerici>().verilenHasar = 5;
        // The spawn point is a child one unit to the trap's -x side, at (9, 1, 30).
        var trap = Make("ArrowTrap", null, 10, 1, 30).AddComponent<OKSpawnlayıcı>();
        trap.ok = arrowBody;
        trap.spawnPoint = Make("ArrowSpawn", trap.transform, 9, 1, 30).transform;
        trap.guc = 500;

        Box(Make("Finish", null, 0, 0, 60), true).gameObject.AddComponent<OyunBitir>();
        var score = Make("Score");
        score.AddComponent<Puan>().puan_text = score.AddComponent<Text>();
    }

    /// <summary>
    /// Builds one enemy at (x, 0, z): a root tagged Enemy carrying the agent and the AI script, and
    /// a model child at the same point, so every child position is given in world terms from x and
    /// z; the health bars hang 2.2 units up.
    /// </summary>
    static void Enemy(string name, float x, float z, Camera camera)
    {
        var root = Make(name, null, x, 0, z);
        root.tag = "Enemy";
        root.AddComponent<NavMeshAgent>().speed = 2;
        // Masks come from the layer constants: the player mask is 1 << 9 = 512, the ground mask
        // 256.
        Set(root.AddComponent<DusmanKontrolcusu>(), "gorusMesafesi", 8f, "attakMesafesi", 2f,
            "oyuncuLayer", (LayerMask)(1 << PlayerLayer), "yerLayer", (LayerMask)(1 << GroundLayer));
        root.AddComponent<CapsuleCollider>();
        var model = Make(name + "Model", root.transform, x, 0, z);
        model.AddComponent<Animator>();
        var health = model.AddComponent<DusmanCanDenetleyici>();
        health.max_can = 100;
        health.canbarı = Make(name + "Bar", model.transform, x, 2.2f, z).AddComponent<Image>();
        health.canbarı_kırmızı = Make(name + "BarRed", model.transform, x, 2.2f, z).AddComponent<Image>();
        // Set reaches these fields whether they are public or not.
        Set(health, "cam", camera, "kontrolcu", root);
        model.AddComponent<HasarKontrolcuDusman>().hasar = new List<DamageEnemySo>
        {
            new DamageEnemySo { animatorOv = Override("DusmanHasar") },
        };
        var weapon = Make(name + "Weapon", model.transform, x + 0.5f, 1, z + 0.5f);
        Box(weapon, true, false);
        weapon.AddComponent<DusmandanOyuncuyaHasarVerici>().verilenHasar = 10;
        model.AddComponent<DusmandanOyuncuyaCarpısma>().kılıcCarpısma = weapon;
    }

    /// <summary>
    /// Sets the parent before the position, so x, y and z are world coordinates, which the
    /// Transform turns into a local offset.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        var made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    /// <summary>
    /// Adds a unit box centred on the object; enabled defaults to true.
    /// </summary>
    static BoxCollider Box(GameObject target, bool trigger, bool enabled = true)
    {
        var box = target.AddComponent<BoxCollider>();
        box.isTrigger = trigger;
        box.enabled = enabled;
        return box;
    }

    /// <summary>
    /// Blank assets that carry only a name, so a played sound is logged by that name.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static AnimatorOverrideController Override(string name) => new AnimatorOverrideController { name = name };

    /// <summary>Sets serialized fields, private ones included, as the Inspector does.</summary>
    static void Set(object component, params object[] namesAndValues)
    {
        // Takes name, value pairs: an odd count throws IndexOutOfRangeException, an unknown field
        // name makes GetField return null and throws NullReferenceException, and private fields
        // declared in a base class are not found.
        for (int i = 0; i < namesAndValues.Length; i += 2)
            component.GetType().GetField((string)namesAndValues[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .SetValue(component, namesAndValues[i + 1]);
    }
}
