/*
 * Maps each remembered character to the owner's CharacterMemory of it, and keeps a static registry
 * of every bank by owner so FindLastWitnessOf can search across characters. A bank registers
 * itself on construction and leaves the registry through Release. The trust queries scan every
 * entry for the highest or lowest trust, some limited to the owner's current room, and yield null
 * or an empty list when none qualifies.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An ADT that is dependent upon the Owner CharacterData type.
/// </summary>
public class MemoryBank : Dictionary<CharacterData, CharacterMemory> 
{
    /// <summary>
    /// One bank per owner; registering a second bank for the same owner throws.
    /// </summary>
    private static Dictionary<CharacterData, MemoryBank> banks = new Dictionary<CharacterData, MemoryBank>();
    public CharacterData Owner { get; private set; }

    private MemoryBank()
    {

    }

    private MemoryBank(int capacity) : base(capacity)
    {
        
    }

    public MemoryBank(CharacterData character) : this()
    {
        Owner = character;

        banks.Add(Owner, this);
    }

    ~MemoryBank()
    {
        Release();
    }

    public void Release()
    {
        banks.Remove(Owner);
    }

    /// <summary>
    /// The new CharacterMemory reads the subject's own bank for reciprocal trust, so the order in
    /// which banks are filled changes the starting trust values.
    /// </summary>
    public void Add(CharacterData character)
    {
        this.Add(character, new CharacterMemory(character, this));
    }

    /// <summary>
    /// Collects every entry tied for highest trust among living characters in the owner's room; a
    /// higher value clears the earlier ties.
    /// </summary>
    public List<CharacterData> GetMostTrustedCharactersInRoom()
    {
        List<CharacterData> output = new List<CharacterData>();
        float mostTrust = float.NegativeInfinity;

        foreach (var kv in this)
        {
            if (Owner.Room == kv.Value.Character.Room && kv.Value.Character.isAlive)
            {
                if (kv.Value.Trust > mostTrust)
                {
                    output.Clear();
                    output.Add(kv.Value.Character);
                    mostTrust = kv.Value.Trust;
                }
                else if (kv.Value.Trust == mostTrust)
                {
                    output.Add(kv.Value.Character);
                }
            }
        }

        return output;

    }

    /// <summary>
    /// Uses the memory's isAlive flag, not the character's own; on equal trust, the first entry
    /// enumerated is kept.
    /// </summary>
    public CharacterData GetMostTrustedCharacter()
    {
        CharacterData mostTrusted = null;
        float mostTrust = float.NegativeInfinity;

        foreach (var kv in this)
        {
            if (!kv.Value.isAlive)
                continue;

            if (kv.Value.Trust > mostTrust)
            {
                mostTrusted = kv.Value.Character;
                mostTrust = kv.Value.Trust;
            }
        }

        return mostTrusted;
    }

    public CharacterData GetLeastTrustedCharacter()
    {
        CharacterData leastTrusted = null;
        float leastTrust = float.PositiveInfinity;

        foreach (var kv in this)
        {
            if (!kv.Value.isAlive)
                continue;
            
            if (kv.Value.Trust < leastTrust)
            {
                leastTrusted = kv.Value.Character;
                leastTrust = kv.Value.Trust;
            }
        }
        
        return leastTrusted;
    }


    /// <summary>
    /// The room variants filter by the character's own isAlive and current Room.
    /// </summary>
    public CharacterData GetMostTrustedCharacterInRoom()
    {
        CharacterData mostTrusted = null;
        float mostTrust = float.NegativeInfinity;

        foreach (var kv in this)
        {
            if (Owner.Room == kv.Value.Character.Room && kv.Value.Character.isAlive && 
                kv.Value.Trust > mostTrust)
            {
                mostTrusted = kv.Value.Character;
                mostTrust = kv.Value.Trust;
            }
        }
        
        return mostTrusted;
    }

    public CharacterData GetLeastTrustedCharacterInRoom()
    {
        CharacterData leastTrusted = null;
        float leastTrust = float.PositiveInfinity;
        
        foreach (var kv in this)
        {
            if (Owner.Room == kv.Value.Character.Room && kv.Value.Character.isAlive && 
                kv.Value.Trust < leastTrust)
            {
                leastTrusted = kv.Value.Character;
                leastTrust = kv.Value.Trust;
            }
        }
        
        return leastTrusted;
    }

    /// <summary>
    /// Unlike the other room queries, this one filters by the remembered isAlive flag.
    /// </summary>
    public CharacterData GetMostTrustedCharacterNotInRoom()
    {
        CharacterData mostTrusted = null;
        float mostTrust = float.NegativeInfinity;
        
        foreach (var kv in this)
        {
            if (Owner.Room != kv.Value.Character.Room && kv.Value.isAlive && 
                kv.Value.Trust > mostTrust)
            {
                mostTrusted = kv.Value.Character;
                mostTrust = kv.Value.Trust;
            }
        }
        
        return mostTrusted;
    }

    /// <summary>
    /// Counts entries by remembered lastSeenIn, not by each character's current room.
    /// </summary>
    public int CharactersInRoom(string room)
    {
        var counter = 0;

        foreach (var character in this.Values)
        {
            if (character.lastSeenIn == room)
            {
                counter++;
            }
        }

        return counter;
    }


    /// <summary>
    /// Among the living banks other than the character's own, returns the owner whose lastSeen for
    /// that character is latest. Throws if a bank lacks an entry for it.
    /// </summary>
    public static CharacterData FindLastWitnessOf(CharacterData character)
    {
        CharacterData lastWitness = null;

        foreach (var kv in banks)
        {
            if (kv.Value.Owner != character && kv.Value.Owner.isAlive)
            {
                // The first eligible owner becomes the candidate; a later one replaces it only
                // with a strictly later lastSeen, so 12.5 beats 10.
                if (lastWitness == null)
                {
                    lastWitness = kv.Value.Owner;
                }
                else
                {
                    if (kv.Value[character].lastSeen > lastWitness.Memory[character].lastSeen)
                    {
                        lastWitness = kv.Value.Owner;
                    }
                }
            }
        }

        if (lastWitness != null)
            return lastWitness;

        return null;
    }
}
