// Starts the game: loads the scene, then plays the frames that each typed line asks for.
using System;
using System.Linq;
using UnityEngine;

Scene.Load();
Console.WriteLine("Type N KEY... to play N frames with those keys held, e.g. 30 RightArrow Space");
for (string line; (line = Console.ReadLine()) != null;)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Names match case-insensitively; IsDefined drops numbers that TryParse accepts but no key
    // has, and any unknown word becomes null.
    var keys = words.Skip(1).Select(w => Enum.TryParse(w, true, out KeyCode key) && Enum.IsDefined(key) ? key : (KeyCode?)null).ToArray();
    // An empty line, a bad or negative count or any unknown key prints the hint and plays nothing.
    if (words.Length == 0 || !int.TryParse(words[0], out int frames) || frames < 0 || keys.Contains(null))
    {
        Console.WriteLine("Hint: N KEY..., with N frames and keys among " + string.Join(" ", Enum.GetNames<KeyCode>()));
        continue;
    }
    var held = keys.Select(k => k.Value).ToArray();
    // Keys stay held through every frame, so a press registers only in the first.
    for (int i = 0; i < frames; i++) Engine.Frame(1 / 60f, held);
    foreach (var o in Engine.InPlay)
        Console.WriteLine($"{o.name} {(Vector2)o.transform.position} {o.GetComponent<SpriteRenderer>()?.color}{o.GetComponent<Renderer>()?.material.mainTextureOffset}");
}
