using UnityEngine;

/// <summary>
/// Marks the character dead and shows it: its music stops and the sprite is turned 90 degrees to
/// lie down.
/// </summary>
public class KillCharacter : Call
{
    protected override void DoCall(CharacterData context)
    {
        context.isAlive = false;
		GameManagement.RemoveOnDeath(context.Profile);

		// Mofidy the character to display dying.
		if (context.character != null)
		{
			// Stop the music playing for this character.
			if (context.Profile.owner != null)
				context.Profile.owner.GetComponent<Speaker>().StopPlaying();

			// Flip the character.
			context.character.transform.Rotate(0, 0, 90);
		}
    }
}
