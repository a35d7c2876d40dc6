using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the game's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a game as the host does; as on a scene reload, the game before it is destroyed first.
/// </summary>
public static class Game
{
    private static GameObject game;

    public static GameObject Start()
    {
        if (game != null)
            GameObject.Destroy(game);

        game = new GameObject();
        game.AddComponent<GameManagement>();

        return game;
    }

    public static CharacterData Character(int index)
    {
        return CharacterProfile.Characters[index].Context;
    }

    public static string Log(Action action)
    {
        var output = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(output);
        }

        return log.ToString();
    }
}
