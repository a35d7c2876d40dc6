using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The tests share the game's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a game as the host does, with the memory-bank registry emptied as in a new process.
/// </summary>
public static class Game
{
    public static GameObject Start()
    {
        ((IDictionary)typeof(MemoryBank).GetField("banks", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        var game = new GameObject();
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
