// Does the Unity engine's part: makes the game's object and runs its frames until the game is over,
// or for as many frames as the first argument gives.
using System;
using System.Linq;
using UnityEngine;

var frames = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;

var game = new GameObject();
game.AddComponent<GameManagement>();

for (int frame = 1; frame <= frames && !GameManagement.Manager.gameOver; frame++)
{
    game.RunFrame();

    if (frame % 1000 == 0)
    {
        var cast = CharacterProfile.Characters;
        var rooms = string.Join(", ", cast.Select(c => c.Name + " in " + c.Context.Room));
        var trust = cast[1].Context.Memory[cast[0].Context].Trust;
        Console.WriteLine("Frame " + frame + ": " + rooms + "; the inspector's trust in the player: " + trust);
    }
}
