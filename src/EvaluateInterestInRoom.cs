/*
 * Branch that completes once room interest hits 0, then maxes the inspector's follow interest;
 * otherwise it fails. Logs characters investigating a death.
 */
using System;
using UnityEngine;

public class EvaluateInterestInRoom : Branch<CharacterData>
{
    public override BranchStatus Process(CharacterData context)
    {
        if (context.investigateDeath)
        {
            Debug.Log(context);
        }

        if (context.InterestInRoom == 0)
        {
            if (context.Type == CharacterType.Inspector)
                context.InterestInFollowing = context.FOLLOW_INTEREST_MAX;

            return BranchStatus.Completed;
        }

        return BranchStatus.Failed;
    }
}
