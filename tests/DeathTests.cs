/*
 * Drives fresh games frame by frame with Game.Start, queuing calls on characters and checking what
 * a kill, an investigation and a door sound leave behind.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class DeathTests
{
    [Fact]
    public void AKilledCharacterLeavesTheLivingStopsItsMusicAndLiesTurned()
    {
        var game = Game.Start();
        var player = Game.Character(0);
        var guest = Game.Character(2);
        var victim = Game.Character(3);
        var music = victim.Profile.owner.GetComponent<AudioSource>();
        guest.frameCounter = 0;
        // The victim follows the player first, so the test can see its death bring the player's
        // follower count back to 0.
        victim.Profile.AddCall(new FollowMe(player, FollowState.Follow));
        game.RunFrame();
        Assert.Equal(1, player.FollowMeCount);
        // Speaker started the music when the cast was built.
        Assert.True(music.isPlaying);

        victim.Profile.AddCall(new KillCharacter());
        game.RunFrame();
        // Captured one frame after the kill; the dead character is no longer in living, so the
        // next frame must leave its counter alone.
        var frameCounter = victim.frameCounter;
        game.RunFrame();

        Assert.False(victim.isAlive);
        Assert.DoesNotContain(victim.Profile, GameManagement.GetCharacters(false));
        Assert.Equal(0, player.FollowMeCount);
        Assert.Equal(frameCounter, victim.frameCounter);
        Assert.False(music.isPlaying);
        Assert.Equal(90, victim.character.transform.eulerAngles.z);

        // Lets talk., then Do you trust...?: the opinion list must no longer name the dead.
        var topics = guest.GetMessage().Answers.Choose(0).Answers;
        var opinions = topics.answers.Single(a => a.Text == "Do you trust...?").Reply.Answers;
        Assert.DoesNotContain(opinions.answers, a => a.Text == victim.Profile.Name);
    }

    [Fact]
    public void AnInvestigatingCharacterIsLoggedEachTimeItsRoomInterestIsEvaluated()
    {
        var game = Game.Start();
        var guest = Game.Character(2);
        guest.Profile.AddCall(new DoInvestigation());

        var log = Game.Log(() =>
        {
            game.RunFrame();
            game.RunFrame();
        });

        Assert.True(guest.investigateDeath);
        // One log line naming the guest per frame, two frames in all.
        Assert.Equal(2, Regex.Matches(log, Regex.Escape(guest.ToString())).Count);
    }

    [Fact]
    public void TheDoorSoundPlaysOnceAtFullVolumeOverlappingTheLast()
    {
        var door = new GameObject();
        var source = door.AddComponent<AudioSource>();
        var sound = door.AddComponent<DoorSound>();
        sound.doorOpeningSound = new AudioClip();

        sound.PlaySound();
        sound.PlaySound();

        // Both one-shots stay listed at volume 1, since nothing stops the source between them.
        Assert.Equal(new[] { (sound.doorOpeningSound, 1f), (sound.doorOpeningSound, 1f) }, source.oneShots);
    }
}
