using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

// What the engine and its inspector do to the scene; the example and the tests share it.
public static class Engine
{
    // Sets a serialized field as the inspector does, wherever in the class chain it is declared.
    public static void Set(object target, string field, object value)
    {
        Type type = target.GetType();
        while (type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic) == null)
        {
            type = type.BaseType;
        }
        type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    // Fills the manager's _weapons with one child weapon of its object per name.
    public static void Arm(WeaponManager manager, params string[] names)
    {
        Set(manager, "_weapons", names.Select(name =>
        {
            Weapon weapon = new GameObject(name).AddComponent<Weapon>();
            weapon.weaponName = name;
            weapon.transform.parent = manager.transform;
            return weapon;
        }).ToArray());
    }

    // One frame: the time moves on by deltaTime and every object gets Update.
    public static void Frame()
    {
        Time.time += Time.deltaTime;
        GameObject.Scene.ToList().ForEach(o => o.SendMessage("Update"));
    }
}
