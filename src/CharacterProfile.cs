/*
 * Holds a character's fixed identity (name, role, light colour) and links it to its runtime state
 * in Context and its scene object in owner; GameManagement.Awake fills Characters and sets both
 * links.
 */
using UnityEngine;

/// <summary>
/// Who a character is. Characters holds the whole cast: the player first, then the inspector, then
/// the guests.
/// </summary>
public class CharacterProfile
{
    public static CharacterProfile[] Characters;

    public string Name { get; private set; }
    public CharacterType Type { get; private set; }
    public CharacterData Context { get; set; }
    public Texture2D bubble;
    public Color lightColor;
    public GameObject owner;

    public CharacterProfile(string name, CharacterType type, Color lightColor)
    {
        Name = name;
        Type = type;
        this.lightColor = lightColor;
    }

    /// <summary>
    /// A queued call runs at the start of the character's next Update turn, and only while the
    /// character is among the living; Context must already be set.
    /// </summary>
    public void AddCall(Call call)
    {
        Context.calls.Add(call);
    }

    public static CharacterProfile[] GetCharactersInRoom(string room, bool includeDead)
    {
        return GameManagement.GetCharacters(includeDead).FindAll(c => c.Context.Room == room).ToArray();
    }

    public static CharacterProfile[] GetCharactersGoingToRoom(string room, bool includeDead)
    {
        return GameManagement.GetCharacters(includeDead).FindAll(c => c.Context.TargetRoom == room).ToArray();
    }
}
