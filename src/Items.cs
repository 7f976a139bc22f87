/*
 * Maps character names to item names and runs an item by name.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Items
{
    public static Dictionary<string, string[]> items = new Dictionary<string, string[]> {
        {"Mushi", new string[]{"Item1"}},
    };

    public static void Use(string itemName) {
        string itemNameCs = itemName.Replace(" ", "");
        // Spaces are stripped to form a method name; if no private static method matches,
        // GetMethod returns null and Invoke throws.
        typeof(Items).GetMethod(itemNameCs, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
    }

    static void Item1()
    {
        Debug.Log("a");
    }

}
