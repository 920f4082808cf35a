// Plays the corridor from typed lines: KeyCode names, then a frame count ("d 2730", "leftshift a 300", "60").
using System;
using System.Linq;
using UnityEngine;

var (players, background, posters) = Corridor.Build(args.Length > 0 ? args[0] : "Mnager");
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Enum.TryParse also accepts numbers such as "7", so IsDefined rejects values outside KeyCode;
    // an unknown word becomes null.
    var keys = words.SkipLast(1).Select(word => Enum.TryParse(word, true, out KeyCode key) && Enum.IsDefined(key) ? key : (KeyCode?)null).ToList();
    // An empty line, a count that isn't a non-negative integer, or any bad key prints the usage
    // and reads the next line.
    if (words.Length == 0 || !uint.TryParse(words[^1], out uint frames) || keys.Contains(null))
    {
        Console.WriteLine("usage: [" + string.Join(" ", Enum.GetNames<KeyCode>()) + "]... frames");
        continue;
    }

    // This replaces the held keys, so keys not named on this line are released.
    Input.keys = keys.Select(key => key.Value).ToHashSet();
    // The loop stops as soon as a scene load is asked for; the host then prints the scene's name
    // and exits.
    for (uint i = 0; i < frames && Engine.loadedScene == null; i++)
        Engine.Frame();
    if (Engine.loadedScene != null)
    {
        Console.WriteLine(Engine.loadedScene);
        return;
    }

    var player = players[0];
    var upsideDown = posters.FirstOrDefault(poster => poster.flipY);
    Console.WriteLine($"x {player.transform.position.x:0.00} facing {(player.GetComponent<SpriteRenderer>().flipX ? "left" : "right")}" +
        $" speed {player.GetComponent<Animator>().GetFloat("Speed")} background {background.sprite?.name}" +
        $" upside-down {upsideDown?.gameObject.name ?? "none"}");
}
