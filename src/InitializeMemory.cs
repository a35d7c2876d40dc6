/*
 * Fills the character's memory bank with an entry for each other character from
 * GetCharacters(false).
 */
using UnityEngine;
using System;

public class InitializeMemory : Call
{
    protected override void DoCall(CharacterData context)
    {    
        foreach (var character in GameManagement.GetCharacters(false))
        {
            if (context == character.Context)
                continue;
        
            context.Memory.Add(character.Context);
        }
    }
}
