/*
 * Stores what one owner character remembers about one other character: trust, last sighting and
 * opinions heard from the player. Instances are created by MemoryBank.Add, whose bank supplies the
 * owner. Initial trust is seeded from the subject's type and, when the subject already remembers
 * the owner, from that reciprocal trust.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CharacterMemory 
{
    private MemoryBank bank;

    public CharacterData Character { get; private set; }
    public CharacterData Owner { get { return bank.Owner; } }

    public float lastSeen;
    public string lastSeenIn = string.Empty;

    /// <summary>
    /// The Trust setter keeps this within -100 and 100; the constructor writes it directly.
    /// </summary>
    private float trust;
    public bool witnessedKill;
    public CharacterData reporter;
    public bool isAlive = true;
    private bool debug = false;

    // Extraneous Personal variables
    public bool qLastSeen = false;
    public bool qLastSeenWith = false;
    public List<CharacterData> knownOpinions = new List<CharacterData>();

    public float Trust
    {
        get { return trust; }
        set 
        {
            if (debug)
            {
                Debug.Log(string.Format("{0}: {1}'s trust was changed {2}", Owner.Profile.Name, Character.Profile.Name, value - trust));
            }

            trust = Mathf.Clamp(value, -100, 100); 
        }
    }

    private CharacterMemory()
    {

    }

    /// <summary>
    /// Requires the subject's own Memory to exist. A guest subject gets the reciprocal value plus
    /// or minus up to 25, clamped, or -50 to 49 with none. A player subject gets -50 to 24 or -50
    /// to 9, or 0 for an inspector owner. An inspector subject gets 25 to 49.
    /// </summary>
    public CharacterMemory(CharacterData character, MemoryBank bank)
    {
        if (character.Memory.ContainsKey(bank.Owner))
        {
            trust = character.Memory[bank.Owner].trust;

            if (character.Type == CharacterType.Player && bank.Owner.Type == CharacterType.Inspector)
            {
                trust = 0;
            }
            else if (character.Type == CharacterType.Player)
            {
                trust = UnityEngine.Random.Range(-50, 25);
            }
            else if (character.Type == CharacterType.Inspector)
            {
                trust = UnityEngine.Random.Range(25, 50);
            }
            else
            {
                trust = Mathf.Clamp(UnityEngine.Random.Range(trust - 25, trust + 25), -100, 100);
            }
        }
        else
        {
            if (character.Type == CharacterType.Player && bank.Owner.Type == CharacterType.Inspector)
            {
                trust = 0;
            } 
            else if (character.Type == CharacterType.Player)
            {
                trust = UnityEngine.Random.Range(-50, 10);
            }
            else if (character.Type == CharacterType.Inspector)
            {
                trust = UnityEngine.Random.Range(25, 50);
            }
            else
            {
                trust = UnityEngine.Random.Range(-50, 50);
            }
        }

        Character  = character;
        lastSeenIn = Character.Room;
        lastSeen   = Time.time;
        this.bank   = bank;
    }

    /// <summary>
    /// Lists the other characters in this bank whose remembered room matches this subject's,
    /// meaning they were last seen in the same room.
    /// </summary>
    public List<CharacterData> LastSeenWith()
    {
        var lastSeenWith = new List<CharacterData>();

        foreach (var kv in this.bank)
        {
            if (kv.Key != Character &&
                lastSeenIn == kv.Value.lastSeenIn)
            {
                lastSeenWith.Add(kv.Key);
            }
        }

        return lastSeenWith;
    }


}
