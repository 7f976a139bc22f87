/*
 * Maps character names to skill names and runs a skill by name via reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Skills
{

    public static Dictionary<string, string[]> skills = new Dictionary<string, string[]> {
        {"Mushi", new string[]{"Seduction", "Bondage", "Swarm of Hoplia Coerulea", "Belittling"}},
    };

    /// <summary>
    /// Each entry must match a private static method once spaces are removed: "Swarm of Hoplia
    /// Coerulea" calls SwarmofHopliaCoerulea.
    /// </summary>
    public static void Use(string skillName) {
        string skillNameCs = skillName.Replace(" ", "");
        typeof(Skills).GetMethod(skillNameCs, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
    }

    static void Seduction()
    {
        Debug.Log("a");
    }

    static void Bondage()
    {
        Debug.Log("b");
    }

    static void SwarmofHopliaCoerulea()
    {
        Debug.Log("c");
    }

    static void Belittling()
    {
        Debug.Log("d");
    }


}
