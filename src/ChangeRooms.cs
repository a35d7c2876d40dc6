/*
 * Sends the character to a random room other than its current one, taken from roomsVisited.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ChangeRooms : Call
{
    protected override void DoCall(CharacterData context)
    {
        // A copy, so the character's own roomsVisited keeps every room.
        var targetList = new List<string>(context.roomsVisited);
        targetList.Remove(context.Room);

        if (targetList.Count == 0)
        {
            Debug.Log("Could not find any doors");

            return;
        }

        // The random lower bound skews picks: with 3 rooms, index 0 gets 1/6 and indices 1 and 2
        // get 5/12 each.
        var roomIndex = UnityEngine.Random.Range(UnityEngine.Random.Range(0, targetList.Count - 1), targetList.Count);
        
        context.SetRandomTargetInRoom(targetList[roomIndex]);
    }
}
