// One test a job of the game's scripts, played through the example's scenes and commands as the
// start plays them, then the rules those jobs rest on.
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's state is static (Time, Input, the scene, Puan.puan): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the constructor's state: scene 1 loaded, 40 frames run, time scale 1, quit
/// cleared and nothing recorded in shown. A test therefore depends only on its own commands.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Name of the player's model object. It carries the animator, the health component and the
    /// contacts hit by enemy weapons and boss zones.
    /// </summary>
    const string Hero = "Chr_FantasyHero_Preset_105";

    public GameTests()
    {
        // The Escape test leaves the time scale at 0 and the start menu test sets quit. Resetting
        // both keeps a later test from starting paused or already quit.
        Time.timeScale = 1;
        Engine.quit = false;
        // The scripts time some rules from 0, as from the start of a game: 40 frames come first.
        Run("scene 1", "frames 40");
        // Clearing after the setup frames leaves shown with only what the test's own commands
        // produce. The "sound hit" check and the empty-output check rely on this.
        Engine.shown.Clear();
    }

    static void Run(params string[] lines)
    {
        // Commands.Run returns an empty string on success. Any other text becomes the assertion's
        // actual value, so a misspelled command or object name fails at that call.
        foreach (var line in lines)
            Assert.Equal("", Commands.Run(line));
    }

    /// <summary>The contact of A and B ends, and after the frames given a new one lasts a frame.</summary>
    static void HitAgain(string a, string b, int frames) => Run("exit " + a + " " + b, "frames " + frames, "enter " + a + " " + b, "frames 1");

    /// <summary>
    /// Objects are found by name, so names must match the loaded scene. "Enemy1" holds the chase
    /// script and body collider, while "Enemy1Model" holds its animator.
    /// </summary>
    static T Get<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();

    static Vector3 Position(string name) => GameObject.Find(name).transform.position;

    /// <summary>
    /// Player health, read from the can field. It starts at 100; one enemy weapon hit takes 10 and
    /// a kill adds 15.
    /// </summary>
    static float Can => Get<CanKontrolcuOyuncu>(Hero).can;

    [Fact]
    public void StartMenuShowsTheScoreStartsTheGameAndQuits()
    {
        // Set before scene 0 loads, so the menu text of "7" shows it reads Puan.puan.
        Puan.puan = 7;
        Run("scene 0", "frames 1");
        Assert.Equal("7", Get<Text>("Menu").text);
        // Quitting only sets the flag and leaves the scene unchanged, so the same menu can then
        // start scene 1.
        Run("send Menu OyundanCık");
        Assert.True(Engine.quit);
        Engine.quit = false;
        Run("send Menu OyunaBasla", "frames 1");
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void PlayerWalksRunsAndStandsStillWhileAttacking()
    {
        Run("frames 30 W");
        // Thirty walking frames move exactly one unit forward with no vertical drift. With
        // LeftShift, the next 30 frames add 1.48, and holding Mouse0 for 30 more leaves z at 2.48.
        Assert.Equal(1, Position("KarakterKontrolcusu").z, 2);
        Assert.Equal(0, Position("KarakterKontrolcusu").y, 3);
        Run("frames 30 W LeftShift");
        Assert.Equal(2.48, Position("KarakterKontrolcusu").z, 2);
        Run("frames 30 W Mouse0");
        Assert.Equal(2.48, Position("KarakterKontrolcusu").z, 2);
    }

    [Fact]
    public void MovementBlendRisesToTheWalkLimitAndFallsBack()
    {
        Run("frames 60 W");
        // Animator ToString lists parameters as name=value. The trailing comma pins HızY to
        // exactly 0.5, the walk cap without shift, and then back to exactly 0 after 60 idle
        // frames.
        Assert.Contains("HızY=0.5,", Get<Animator>(Hero).ToString());
        Run("frames 60");
        Assert.Contains("HızY=0,", Get<Animator>(Hero).ToString());
    }

    [Fact]
    public void MouseTurnsThePlayerAndWalkingFollowsTheNewFacing()
    {
        // Equal x and z after walking show the 27 mouse frames turned the player 45 degrees. The
        // 60 walk frames cover 2 units, which is 1.41 on each axis.
        Run("frames 27 MouseX=1", "frames 60 W");
        var position = Position("KarakterKontrolcusu");
        Assert.Equal(position.x, position.z, 3);
        Assert.Equal(1.41, position.x, 2);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void EscapePausesAndResumes()
    {
        // The 30 walking frames after Escape leave the position at zero because the time scale is
        // 0.
        Run("frames 1 Escape", "frames 30 W");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(Vector3.zero, Position("KarakterKontrolcusu"));
        Run("frames 1 Escape");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ThreeClicksPlayTheComboAndTheSwordHitboxFollowsTheEvents()
    {
        var animator = Get<Animator>(Hero);
        // Each click followed by 15 frames swaps the runtime controller to the next combo and
        // enters the Saldır state.
        foreach (var controller in new[] { "Kombo1", "Kombo2", "Kombo3" })
        {
            Run("frames 1 Mouse0", "frames 15");
            Assert.Equal(controller, animator.runtimeAnimatorController.name);
            Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Saldır"));
        }
        var sword = Get<BoxCollider>("Sword");
        // The animation events Aktiflestir and DevreDısıBırak switch the sword collider on and
        // off, so sword contacts in other tests send Aktiflestir first.
        Run("send " + Hero + " Aktiflestir");
        Assert.True(sword.enabled);
        Run("send " + Hero + " DevreDısıBırak");
        Assert.False(sword.enabled);
    }

    [Fact]
    public void ComboWrapsIgnoresQuickClicksAndWaitsAfterTheReset()
    {
        var animator = Get<Animator>(Hero);
        // A click 5 frames after the first is ignored, so the controller stays Kombo1.
        Run("frames 1 Mouse0", "frames 5", "frames 1 Mouse0");
        Assert.Equal("Kombo1", animator.runtimeAnimatorController.name);
        // Three more clicks, 16 frames apart, step through Kombo2 and Kombo3 and wrap back to
        // Kombo1.
        Run("frames 15", "frames 1 Mouse0", "frames 15", "frames 1 Mouse0", "frames 15", "frames 1 Mouse0");
        Assert.Equal("Kombo1", animator.runtimeAnimatorController.name);
        // The reset comes once, 1 s after the clip passes 90%; a click just after it is ignored, one
        // 0.55 s after it plays.
        Run("frames 125", "frames 1 Mouse0");
        // The click 125 frames later lands just after the reset and starts no attack. The one 21
        // frames after it restarts the combo at Kombo1.
        Assert.False(animator.GetCurrentAnimatorStateInfo(0).IsName("Saldır"));
        Run("frames 21", "frames 1 Mouse0");
        Assert.Equal("Kombo1", animator.runtimeAnimatorController.name);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Saldır"));
        // A click past 90% of the clip carries the combo on, and so does one a second after it.
        Run("frames 56", "frames 1 Mouse0", "frames 62", "frames 1 Mouse0");
        Assert.Equal("Kombo3", animator.runtimeAnimatorController.name);
    }

    [Fact]
    public void SwordKillsAnEnemyHealsThePlayerAndScoresOnce()
    {
        var enemy = Get<Animator>("Enemy1Model");
        var bar = Get<Image>("Enemy1Bar");
        var score = Puan.puan;
        // The first sword contact sets Hasar Al, records the hit sound and swaps the enemy to the
        // DusmanHasar controller in its Damage state.
        Run("send Enemy1Model Aktiflestir", "send " + Hero + " Aktiflestir", "enter Sword Enemy1", "frames 1");
        Assert.True(enemy.GetBool("Hasar Al"));
        Assert.Contains("sound hit", Engine.shown);
        Assert.Equal("DusmanHasar", enemy.runtimeAnimatorController.name);
        Assert.True(enemy.GetCurrentAnimatorStateInfo(0).IsName("Damage"));
        // A hit past 90% of the reaction, the hit after it, and one 0.25 s after a reaction resets
        // (once, a second after its clip passes 90%) all react.
        HitAgain("Sword", "Enemy1", 56);
        HitAgain("Sword", "Enemy1", 68);
        Assert.True(enemy.GetCurrentAnimatorStateInfo(0).IsName("Damage"));
        HitAgain("Sword", "Enemy1", 129);
        Assert.True(enemy.GetCurrentAnimatorStateInfo(0).IsName("Damage"));
        Run("frames 56");
        // After the four contacts so far, the enemy bar reads 0.85.
        Assert.Equal(0.85, bar.fillAmount, 3);
        // Keeping the sword in contact for 350 frames kills the enemy. Death turns off its script,
        // collider, weapon and both bars, raises player health from 100 to 115 and adds 10 to the
        // score only once, even though contact continued.
        Run("frames 350", "exit Sword Enemy1", "frames 60");
        Assert.True(enemy.GetBool("Olum"));
        Assert.False(Get<DusmanKontrolcusu>("Enemy1").enabled);
        Assert.False(Get<CapsuleCollider>("Enemy1").enabled);
        Assert.False(Get<BoxCollider>("Enemy1Weapon").enabled);
        Assert.False(bar.enabled || Get<Image>("Enemy1BarRed").enabled);
        Assert.Equal(115, Can);
        Assert.Equal(score + 10, Puan.puan);
        Assert.Equal((score + 10).ToString(), Get<Text>("Score").text);
    }

    [Fact]
    public void HealingAboveTheMaximumRaisesIt()
    {
        // Killing Enemy1 raises health to 115, and the bar still reads 1, so the maximum rose with
        // it. One later hit of 10 leaves 105 of 115, about 0.913.
        Run("send " + Hero + " Aktiflestir", "enter Sword Enemy1", "frames 410", "exit Sword Enemy1");
        Assert.Equal(115, Can);
        Assert.Equal(1, Get<Image>("PlayerBar").fillAmount);
        Run("send Enemy2Model Aktiflestir", "enter Enemy2Weapon " + Hero, "frames 1");
        Assert.Equal(105f / 115, Get<Image>("PlayerBar").fillAmount, 3);
    }

    [Fact]
    public void EnemyChasesWithinSightAndAttacksWithinReach()
    {
        var enemy = Get<Animator>("Enemy1Model");
        // With the player at the origin and the enemy 12 units away, the enemy does not see it.
        // Moving the player to z 5 cuts the gap to 7, which starts the chase without an attack.
        Run("frames 10");
        Assert.Equal(new Vector3(0, 0, 12), Position("Enemy1"));
        Assert.False(enemy.GetBool("Dusman Goruldu"));
        Run("move KarakterKontrolcusu 0 0 5", "frames 10");
        Assert.True(Position("Enemy1").z < 12);
        Assert.True(enemy.GetBool("Dusman Goruldu"));
        Assert.False(enemy.GetBool("Saldır"));
        // After 180 frames the enemy is within 2 units of the player, attacks and stops, since 30
        // more frames leave it in place.
        Run("frames 180");
        var stop = Position("Enemy1");
        Assert.True(enemy.GetBool("Saldır"));
        Assert.True(stop.z - 5 <= 2);
        Run("frames 30");
        Assert.Equal(stop, Position("Enemy1"));
    }

    [Fact]
    public void EnemyWeaponHurtsThePlayer()
    {
        var weapon = Get<BoxCollider>("Enemy1Weapon");
        Run("send Enemy1Model Aktiflestir");
        Assert.True(weapon.enabled);
        Run("enter Enemy1Weapon " + Hero, "frames 1");
        Assert.Equal(90, Can);
        Assert.Equal(0.9, Get<Image>("PlayerBar").fillAmount, 3);
        Assert.Equal("OyuncuHasar", Get<Animator>(Hero).runtimeAnimatorController.name);
        Assert.True(Get<Animator>(Hero).GetCurrentAnimatorStateInfo(0).IsName("OyuncuHasar"));
        // Repeated weapon contacts follow the same reaction timing as the enemy's damage reaction.
        HitAgain("Enemy1Weapon", Hero, 56);
        HitAgain("Enemy1Weapon", Hero, 68);
        Assert.True(Get<Animator>(Hero).GetCurrentAnimatorStateInfo(0).IsName("OyuncuHasar"));
        HitAgain("Enemy1Weapon", Hero, 129);
        Assert.True(Get<Animator>(Hero).GetCurrentAnimatorStateInfo(0).IsName("OyuncuHasar"));
        Run("send Enemy1Model DevreDısıEt");
        Assert.False(weapon.enabled);
    }

    [Fact]
    public void BlockingCancelsTheHit()
    {
        var animator = Get<Animator>(Hero);
        // Holding Mouse1 for 10 frames brings block layer 1 to full weight. A weapon hit while
        // blocking fires the Blokla trigger instead of damage, so health stays at 100.
        Run("frames 10 Mouse1");
        Assert.Equal(1, animator.GetLayerWeight(1));
        Run("send Enemy1Model Aktiflestir", "enter Enemy1Weapon " + Hero, "frames 1 Mouse1");
        Assert.Contains("Blokla=trigger", animator.ToString());
        Assert.False(animator.GetBool("Hasar Al"));
        Assert.Equal(100, Can);
    }

    [Fact]
    public void DeathFreezesThePlayerAndOpensTheDeathMenu()
    {
        // Raising the enemy weapon's damage to 100 lets one hit take all of the player's health.
        Get<DusmandanOyuncuyaHasarVerici>("Enemy1Weapon").verilenHasar = 100;
        Run("send Enemy1Model Aktiflestir", "enter Enemy1Weapon " + Hero, "frames 1");
        Assert.True(Get<Animator>(Hero).GetBool("Olum"));
        // After death, walking and mouse input neither move nor turn the player. The scene stays 1
        // for these 270 frames and becomes the death menu, scene 3, within 60 more.
        Run("frames 30 W MouseX=1", "frames 240");
        Assert.Equal(Vector3.zero, Position("KarakterKontrolcusu"));
        Assert.Equal(new Vector3(1, 0, 0), GameObject.Find("KarakterKontrolcusu").transform.right);
        Assert.Equal(1, Engine.scene);
        Run("frames 60");
        Assert.Equal(3, Engine.scene);
        Run("frames 1");
        // The cursor is unlocked one frame after the death menu loads.
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Run("send Menu YenidenOyna", "frames 1");
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void BossTakesDamageByPartDiesAndReactsToItsZones()
    {
        var boss = Get<Animator>("BossModel");
        // Each boss zone sets its animator flag when the player enters and clears it when the
        // player exits.
        foreach (var (zone, flag) in new[] { ("BossUnder", "Fly"), ("BossFront", "Attack"), ("BossTailZone", "Tail Attack") })
        {
            Run("enter " + zone + " " + Hero);
            Assert.True(boss.GetBool(flag));
            Run("exit " + zone + " " + Hero);
            Assert.False(boss.GetBool(flag));
        }
        // These event names are the ones the boss model sends, spelling included.
        foreach (var (part, on, off) in new[] { ("BossTailStrike", "ActivateTail", "DeActivateTail"),
            ("BossHandsStrike", "ActivateHands", "DeActivateHands"), ("BossHeadStrike", "ActivateHaead", "DeActivateHaead") })
        {
            Run("send BossModel " + on);
            Assert.True(Get<BoxCollider>(part).enabled);
            Run("send BossModel " + off);
            Assert.False(Get<BoxCollider>(part).enabled);
        }
        var bar = Get<Image>("BossBar");
        Run("send " + Hero + " Aktiflestir");
        // The boss bar divides by 200. Each 60-frame contact takes 5 for hands, 10 for body and 20
        // for head, giving 195, 185 and 165 in turn.
        foreach (var (part, health) in new[] { ("BossHands", 195), ("BossBody", 185), ("BossHead", 165) })
        {
            Run("enter Sword " + part, "frames 60", "exit Sword " + part);
            Assert.Equal(health / 200.0, bar.fillAmount, 3);
        }
        // Five hundred frames on the head kill the boss, which turns off its controller, its bars
        // and the hands collider.
        Run("enter Sword BossHead", "frames 500");
        Assert.False(Get<BossController>("Boss").enabled);
        Assert.True(boss.GetBool("Death"));
        Assert.False(bar.enabled || Get<Image>("BossBarRed").enabled);
        Assert.False(Get<BoxCollider>("BossHands").enabled);
    }

    [Fact]
    public void ArrowFliesAlongNegativeXAndIsGoneAfterOneAndAHalfSeconds()
    {
        // The arrow spawns at (9, 1, 30) and moves 5 units along negative x in 30 frames.
        Run("send ArrowTrap OkSpawnla");
        Assert.Equal(new Vector3(9, 1, 30), Position("Arrow(Clone)"));
        Run("frames 30");
        Assert.Equal(4, Position("Arrow(Clone)").x, 2);
        // The arrow is still present at 86 frames and gone by 96.
        Run("frames 56");
        Assert.NotNull(GameObject.Find("Arrow(Clone)"));
        Run("frames 10");
        Assert.Null(GameObject.Find("Arrow(Clone)"));
    }

    [Fact]
    public void FinishOpensTheVictoryMenuWithTheScore()
    {
        Puan.puan = 30;
        // Reaching Finish loads scene 2 and unlocks the cursor. The victory menu shows the score
        // one frame later.
        Run("enter Finish " + Hero, "frames 1");
        Assert.Equal(2, Engine.scene);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Run("frames 1");
        Assert.Equal("30", Get<Text>("Menu").text);
    }

    [Fact]
    public void DropdownSampleNeedsAPick()
    {
        // In scene 4, clicking with no selection shows an error. Once both dropdowns are picked,
        // the text shows both values.
        Run("scene 4", "send DropdownSample OnButtonClick");
        Assert.Equal("Error: Please make a selection", Get<TextMeshProUGUI>("DropdownSample").text);
        Run("pick Dropdown 1", "pick DropdownWithPlaceholder 2", "send DropdownSample OnButtonClick");
        Assert.Equal("Selected values:\n1 - 2", Get<TextMeshProUGUI>("DropdownSample").text);
    }

    [Fact]
    public void ContactsWithOtherTagsChangeNothing()
    {
        // Each contact pairs a collider with an object its script does not target. Five frames
        // later there is still no sound, no damage, no boss flag and no change in health.
        Run("send " + Hero + " Aktiflestir", "send Enemy1Model Aktiflestir", "enter Sword Ground",
            "enter Enemy1Weapon Enemy2", "enter BossUnder Enemy1", "frames 5");
        Assert.Empty(Engine.shown);
        Assert.False(Get<Animator>("Enemy1Model").GetBool("Hasar Al") || Get<Animator>("Enemy2Model").GetBool("Hasar Al"));
        Assert.False(Get<Animator>("BossModel").GetBool("Fly"));
        Assert.Equal(1, Get<Image>("Enemy2Bar").fillAmount);
        Assert.Equal(100, Can);
    }
}
