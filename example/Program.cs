// Plays the engine's part for one small scene built from the game's classes.
using System;
using System.Linq;
using UnityEngine;

// New objects join the scene as they are built, so this order is the order Start and Update reach
// them.
static GameObject Place(string name, float x, float y)
{
    GameObject go = new GameObject(name);
    go.transform.position = new Vector3(x, y, 0f);
    return go;
}

GameObject player = Place("Joueur", 0f, 0f);
player.tag = "Player";
Collider2D playerCollider = player.AddComponent<Collider2D>();
PlayerHealth health = player.AddComponent<PlayerHealth>();
WeaponManager weapons = player.AddComponent<WeaponManager>();
// The names are given in order, so Epee is index 0, Arc 1 and Baton 2.
Engine.Arm(weapons, "Epee", "Arc", "Baton");

GameObject ogreObject = Place("Ogre", 4f, 0f);
ogreObject.AddComponent<EnemyStatus>();
Ogre ogre = ogreObject.AddComponent<Ogre>();
ogre.deathSounds = new[] { new AudioClip { name = "ogre_mort", length = 1.2f } };
ogre.frozenDeathSound = new AudioClip { name = "ogre_mort_gel", length = 1f };
Engine.Set(ogre, "_attackDamage", 10f);
Engine.Set(Place("Zombie", -4f, 0f).AddComponent<Zombie>(), "_attackDamage", 5f);
Engine.Set(Place("mobEnfer", 0f, -4f).AddComponent<mobEnfer>(), "_attackDamage", 8f);

GameObject zone = Place("Zone", 2f, 2f);
zone.AddComponent<Collider2D>();
WeaponSwitchZone switchZone = zone.AddComponent<WeaponSwitchZone>();
// Reset runs first, so anything it writes to _targetWeaponName is replaced by the value set on the
// next line.
zone.SendMessage("Reset");
Engine.Set(switchZone, "_targetWeaponName", "Baton");

// The objective lies straight above the player, the same direction as in the indicator test, which
// expects 45 degrees.
Place("Objectif", 0f, 10f).tag = "Objectif";
TargetIndicator indicator = player.AddComponent<TargetIndicator>();
GameObject fart = Place("Pet", 1f, 1f);
fart.AddComponent<SelfDestruct>();

// Start has to come after all the setup, because that is when the enemies look up the player by
// tag.
GameObject.Scene.ToList().ForEach(o => o.SendMessage("Start"));
Console.WriteLine("Angle de l'indicateur : " + indicator.transform.rotation.eulerAngles.z);

Time.deltaTime = 0.25f;
float start = health.Health;
// Every enemy starts 4 units away and moves 0.5 per frame, so all three are within reach after 6
// frames. Going by the enemy test's pattern, they hit on the 7th frame (t = 1.75). The 60 s cap
// ends the loop if nothing ever hits.
while (health.Health == start && Time.time < 60f)
{
    Engine.Frame();
}
Console.WriteLine($"Santé du joueur : {health.Health} (t = {Time.time} s)");

// The zone targets Baton by name, so the player switches to index 2.
zone.SendMessage("OnTriggerEnter2D", playerCollider);
// From Baton, Next wraps to Epee and Previous comes back to Baton.
weapons.NextWeapon();
weapons.PreviousWeapon();

// The ogre's EnemyStatus was never frozen, so the ordinary death clip is expected. The next lines
// print False, because the stub's Destroy removes an object at once.
ogre.DeathManager();
fart.SendMessage("FartReverb");
Console.WriteLine("Ogre encore dans la scène : " + GameObject.Scene.Contains(ogreObject));
Console.WriteLine("SelfDestruct encore dans la scène : " + GameObject.Scene.Contains(fart));
