using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The Unity player's part: loads the Loading scene first, steps frames of game time and runs the
/// typed commands (README). Physics is the player's touches: a trigger entered with OnTriggerEnter is
/// stayed in, one OnTriggerStay a frame while time runs, until OnTriggerExit.
/// </summary>
public static class Host
{
    static readonly List<(GameObject target, Collider other)> contacts = new List<(GameObject target, Collider other)>();

    public static void Start(string prefsFile)
    {
        PlayerPrefs.Open(prefsFile);
        Scenes.Register();
        contacts.Clear();
        Player.Launch("Loading");
    }

    /// <summary>Runs one command; false once the game has quit.</summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float number = 0;
        bool numeric = words.Length > 1 && float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        if (words.Length == 0)
        {
        }
        else if (words[0] == "send" && (words.Length == 3 || words.Length == 4))
        {
            Send(words[1], words[2], words.Length == 4 ? words[3] : null);
        }
        else if (words[0] == "slide" && words.Length == 3 && numeric)
        {
            Slider slider = Find(words[1])?.GetComponent<Slider>();
            if (slider)
            {
                slider.value = number;
            }
        }
        else if (words[0] == "wait" && words.Length == 2 && numeric)
        {
            Wait(number);
        }
        else if (words[0] == "screen" && words.Length == 1)
        {
            Console.Write(Player.Screen());
        }
        else
        {
            Console.WriteLine("Commands: send OBJECT METHOD [NUMBER|OBJECT], slide SLIDER VALUE, wait SECONDS, screen");
        }
        SceneManager.LoadRequested();
        return !Player.HasQuit;
    }

    static GameObject Find(string name)
    {
        GameObject found = GameObject.Find(name);
        if (!found)
        {
            Console.WriteLine("No active object named " + name);
        }
        return found;
    }

    static void Send(string targetName, string method, string valueName)
    {
        GameObject target = Find(targetName);
        object value = null;
        if (!target)
        {
            return;
        }
        if (int.TryParse(valueName, out int number))
        {
            value = number;
        }
        else if (valueName != null)
        {
            GameObject other = Find(valueName);
            value = other ? Touch(method, other) : null;
            if (value == null)
            {
                return;
            }
        }
        target.SendMessage(method, value);
        if (method == "OnTriggerEnter")
        {
            contacts.Add((target, (Collider)value));
        }
        else if (method == "OnTriggerExit")
        {
            contacts.RemoveAll(contact => contact.target == target && ReferenceEquals(contact.other, value));
        }
    }

    /// <summary>
    /// What a message about touching the other object carries: its collider for a trigger (nothing when
    /// that collider is off), the collision for a collision, else the object itself.
    /// </summary>
    static object Touch(string method, GameObject other)
    {
        if (method.StartsWith("OnCollision"))
        {
            return new Collision(other);
        }
        if (!method.StartsWith("OnTrigger"))
        {
            return other;
        }
        Behaviour collider = method.EndsWith("2D") ? other.GetComponent<Collider2D>() : other.GetComponent<Collider>();
        if (!collider || !collider.enabled)
        {
            Console.WriteLine(other.name + " has no collider on: nothing touches it");
            return null;
        }
        return collider;
    }

    static void Wait(float seconds)
    {
        for (float waited = 0; waited < seconds && !Player.HasQuit; waited += Player.FrameTime)
        {
            if (Time.timeScale > 0)
            {
                contacts.RemoveAll(contact => !contact.target.activeInHierarchy || !contact.other.gameObject.activeInHierarchy);
                foreach ((GameObject target, Collider other) in contacts.ToArray())
                {
                    target.SendMessage("OnTriggerStay", other);
                }
            }
            Player.Frame();
        }
    }
}
