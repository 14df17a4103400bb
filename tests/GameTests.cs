/*
 * xUnit tests run the game scripts against the engine stub in its shared static scene. The
 * constructor empties the scene, resets the clock to 0 with 0.25 s frames and captures the
 * console, so sound and warning lines can be asserted. Helpers build tagged objects, arm a player
 * with Epee, Arc and Baton, and read which weapon objects are active. Each test then runs frames
 * or sends the engine's messages in the order the scripts need: Start after fields and components
 * are in place, Reset before fields are overwritten.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene, the time and the console are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test reads only its own output.
    /// </summary>
    private readonly StringWriter _console = new StringWriter();

    public GameTests()
    {
        GameObject.Scene.Clear();
        Time.time = 0f;
        Time.deltaTime = 0.25f;
        Console.SetOut(_console);
    }

    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    private static GameObject Tagged(string name, string tag, float x = 0f, float y = 0f)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, 0f);
        return go;
    }

    private static WeaponManager Armed(GameObject player)
    {
        WeaponManager manager = player.AddComponent<WeaponManager>();
        Engine.Arm(manager, "Epee", "Arc", "Baton");
        // Start is sent only after Arm, so the manager sees a filled _weapons; the next test
        // expects only the first weapon active after it.
        player.SendMessage("Start");
        return manager;
    }

    /// <summary>
    /// Arm creates the weapon objects in order and the player holds no Weapon, so entry i here is
    /// weapon i.
    /// </summary>
    private static bool[] Active() =>
        GameObject.Scene.Where(o => o.GetComponent<Weapon>() != null).Select(o => o.activeSelf).ToArray();

    [Theory]
    [InlineData(typeof(Ogre))]
    [InlineData(typeof(Zombie))]
    [InlineData(typeof(mobEnfer))]
    public void EnemyWalksToThePlayerAndHitsOncePerAttackDelay(Type enemyType)
    {
        PlayerHealth health = Tagged("Joueur", "Player").AddComponent<PlayerHealth>();
        GameObject enemy = Tagged("Ennemi", "Untagged", 5f);
        // The enemy type is known only at run time, so the generic AddComponent is closed over it
        // by reflection.
        Component component = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(enemyType).Invoke(enemy, null);
        Engine.Set(component, "_attackDamage", 10f);
        enemy.SendMessage("Start");

        // Speed 2 over 0.25 s frames: 8 frames to come within reach, a hit on the 9th (t = 2.25).
        Frames(8);
        Assert.Equal(100f, health.Health);
        Assert.Equal(1f, enemy.transform.position.x);
        // The first hit lands at t = 2.25. The following three frames (2.5 to 3.0) are under the 1
        // s attackDelay, and the hit at t = 3.25 shows that an elapsed time equal to the delay
        // counts. Sums of 0.25 are exact in binary, so this holds with no rounding.
        Frames(1);
        Assert.Equal(90f, health.Health);
        Frames(3);
        Assert.Equal(90f, health.Health);
        Frames(1);
        Assert.Equal(80f, health.Health);
    }

    [Theory]
    [InlineData(false, true, "Mort")]
    [InlineData(true, true, "Gel")]
    [InlineData(true, false, "Mort")]
    public void OgreDeathPlaysTheFrozenClipOnlyWhenFrozenAndLeavesTheScene(bool frozen, bool frozenClip, string expected)
    {
        GameObject go = new GameObject("Ogre");
        // The three rows cover the cases: not frozen gives the ordinary clip; frozen with a frozen
        // clip gives Gel; frozen with no frozen clip falls back to the ordinary clip.
        go.AddComponent<EnemyStatus>().IsFrozen = frozen;
        Ogre ogre = go.AddComponent<Ogre>();
        ogre.deathSounds = new[] { new AudioClip { name = "Mort" } };
        ogre.frozenDeathSound = frozenClip ? new AudioClip { name = "Gel" } : null;

        ogre.DeathManager();

        // StartsWith checks the whole console, so the clip line must be the first output of the
        // test.
        Assert.StartsWith($"Son joué : {expected} (", _console.ToString());
        // Any temporary object made through SoundFX.PlayAt is also gone already, because the
        // stub's Destroy ignores the delay it is given.
        Assert.Empty(GameObject.Scene);
    }

    [Fact]
    public void WeaponManagerStartsOnTheFirstWeaponSwitchesAndWraps()
    {
        WeaponManager manager = Armed(new GameObject("Joueur"));
        Assert.Equal(new[] { true, false, false }, Active());

        Assert.True(manager.SwitchWeapon(2));
        Assert.Equal(new[] { false, false, true }, Active());
        manager.NextWeapon();
        Assert.Equal(0, manager.CurrentIndex);
        manager.PreviousWeapon();
        Assert.Equal(2, manager.CurrentIndex);
        Assert.True(manager.SwitchWeapon("Arc"));
        Assert.Equal("Arc", manager.CurrentWeapon.weaponName);

        // With three weapons, 3 is out of range. Both failures return false and leave Arc active.
        Assert.False(manager.SwitchWeapon(3));
        Assert.False(manager.SwitchWeapon("Hache"));
        Assert.Equal(new[] { false, true, false }, Active());
    }

    [Fact]
    public void OneShotZoneSwitchesThePlayersWeaponByNameBeforeIndexThenTurnsOff()
    {
        GameObject player = Tagged("Joueur", "Player");
        Collider2D playerCollider = player.AddComponent<Collider2D>();
        WeaponManager manager = Armed(player);
        GameObject zone = new GameObject("Zone");
        Collider2D zoneCollider = zone.AddComponent<Collider2D>();
        WeaponSwitchZone switchZone = zone.AddComponent<WeaponSwitchZone>();
        zone.SendMessage("Reset");
        // Reset is what turns the zone's collider into a trigger.
        Assert.True(zoneCollider.isTrigger);
        Engine.Set(switchZone, "_oneShot", true);
        Engine.Set(switchZone, "_targetWeaponIndex", 2);

        // An unknown name fails without trying the index, and a one-shot zone stays on.
        Engine.Set(switchZone, "_targetWeaponName", "Hache");
        zone.SendMessage("OnTriggerEnter2D", playerCollider);
        // Index 2 is set, yet the weapon stays on 0: a name that matches nothing does not fall
        // back to the index.
        Assert.Equal(0, manager.CurrentIndex);
        Assert.True(zone.activeSelf);

        Engine.Set(switchZone, "_targetWeaponName", "Arc");
        // A collider below the player counts only when its own object is tagged "Player".
        Collider2D child = new GameObject("Bouclier").AddComponent<Collider2D>();
        child.transform.parent = player.transform;
        // The child is under the player, but its own object is untagged, so nothing switches.
        zone.SendMessage("OnTriggerEnter2D", child);
        Assert.Equal(0, manager.CurrentIndex);
        zone.SendMessage("OnTriggerEnter2D", playerCollider);
        Assert.Equal(1, manager.CurrentIndex);
        // After a successful switch the one-shot zone deactivates its object, and the stub's
        // SendMessage then ignores it.
        Assert.False(zone.activeSelf);
    }

    [Fact]
    public void IndicatorTurnsTowardTheObjectiveAtStartOrWarns()
    {
        TargetIndicator indicator = Tagged("Fleche", "Untagged", 3f, 2f).AddComponent<TargetIndicator>();
        indicator.gameObject.SendMessage("Start");
        Assert.Contains("Aucun objet trouvé avec le tag Objectif", _console.ToString());
        // With no objective found, the rotation keeps its default of 0.
        Assert.Equal(0f, indicator.transform.rotation.eulerAngles.z);

        Tagged("Objectif", "Objectif", 3f, 8f);
        // Start can be sent again and searches afresh. The objective is straight above (dx 0, dy
        // 6), and the test expects 45 degrees to three decimal places.
        indicator.gameObject.SendMessage("Start");
        Assert.Equal(45f, indicator.transform.rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void FartReverbEventTakesItsObjectOutOfTheScene()
    {
        GameObject go = new GameObject("Pet");
        go.AddComponent<SelfDestruct>();
        // No frame is needed, since the stub's Destroy takes the object out of the scene at once.
        go.SendMessage("FartReverb");
        Assert.DoesNotContain(go, GameObject.Scene);
    }
}
