/*
 * Starts fresh games and checks the simulation's rules from outside: how the cast is set up, how
 * frame counters and interests cycle, how the inspector's trust falls to a game over, how guests
 * pick and spread out in rooms, and what the memory queries return.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SimulationTests
{
    [Fact]
    public void StartingAGameCreatesTheCastInRoomsRememberingEachOther()
    {
        Game.Start();
        var cast = GameManagement.GetCharacters(true);
        var rooms = GameManagement.Manager.rooms.OrderBy(r => r);

        Assert.Equal(new[] { CharacterType.Player, CharacterType.Inspector }, cast.Take(2).Select(p => p.Type));
        Assert.True(cast.Count(p => p.Type == CharacterType.Guest) >= 3);
        for (int i = 0; i < cast.Count; i++)
        {
            var character = cast[i].Context;
            Assert.Equal(i, character.index);
            // Sorted comparison: roomsVisited holds every room once, in any order, and its first
            // entry is the start room.
            Assert.Equal(rooms, character.roomsVisited.OrderBy(r => r));
            Assert.Equal(character.roomsVisited[0], character.Room);
            // Each bank covers everyone but its owner; all but the inspector start trusting the
            // inspector between 25 and 50, while the inspector starts at 0 toward the player.
            Assert.Equal(cast.Count - 1, character.Memory.Count);
            if (i != 1)
                Assert.InRange(character.Memory[Game.Character(1)].Trust, 25, 50);
        }

        Assert.Equal(0, Game.Character(1).Memory[Game.Character(0)].Trust);
    }

    [Fact]
    public void InterestsChangeOnceACycleAndAFollowersClockRunsFasterByItsLeadersChain()
    {
        var game = Game.Start();
        var guests = GameManagement.GetCharacters(false).Skip(2).Select(p => p.Context).ToList();
        foreach (var guest in guests)
        {
            // One frame short of frameScale, so the next frame wraps every guest's counter to 0
            // and the interests are reworked.
            guest.frameCounter = CharacterData.frameScale - 1;
            guest.InterestInRoom = 100;
        }

        game.RunFrame();
        Assert.All(guests, g => Assert.Equal(0, g.frameCounter));
        Assert.Contains(guests, g => g.InterestInRoom < 100);

        guests[0].Profile.AddCall(new FollowMe(Game.Character(0), FollowState.Follow));
        guests[1].Profile.AddCall(new FollowMe(Game.Character(0), FollowState.Follow));
        // This frame runs the FollowMe calls; the next one measures how far each counter moves.
        game.RunFrame();
        var before = guests.Select(g => g.frameCounter).ToList();
        game.RunFrame();

        // The two guests following the player advance by 2, the guest on its own by 1.
        Assert.Equal(new[] { 2, 2, 1 }, guests.Take(3).Select((g, i) => g.frameCounter - before[i]));
    }

    [Fact]
    public void EachInspectorCycleLowersTrustInThePlayerUntilTheGameIsOver()
    {
        var game = Game.Start();
        var inspector = Game.Character(1);
        var player = Game.Character(0);

        // The next frame ends an inspector cycle, taking its trust in the player from 0 to -5.
        inspector.frameCounter = CharacterData.frameScale - 1;
        game.RunFrame();
        Assert.Equal(-5, inspector.Memory[player].Trust);

        // From -95 one more 5-point drop reaches -100, and that frame logs GameOver.
        inspector.Memory[player].Trust = -95;
        inspector.frameCounter = CharacterData.frameScale - 1;
        Assert.Contains("GameOver", Game.Log(game.RunFrame));
        Assert.True(GameManagement.Manager.gameOver);

        var frameCounter = inspector.frameCounter;
        game.RunFrame();
        // Once gameOver is set, Update returns at once and no counter moves.
        Assert.Equal(frameCounter, inspector.frameCounter);
    }

    [Fact]
    public void AGuestOutOfInterestMovesToTheRoomVisitedLongestAgoMostOftenAndKeepsEveryRoom()
    {
        var game = Game.Start();
        var guest = Game.Character(2);
        var rooms = GameManagement.Manager.rooms.OrderBy(r => r);
        int longestAgo = 0, latest = 0;

        for (int move = 0; move < 200; move++)
        {
            var visited = guest.roomsVisited.ToList();
            // Zero interest forces a move on the first frame; the second lets Room catch up with
            // TargetRoom.
            guest.InterestInRoom = 0;
            game.RunFrame();

            Assert.NotEqual(visited[0], guest.TargetRoom);
            // visited.Last() is the room left longest ago, visited[1] the one left most recently.
            longestAgo += guest.TargetRoom == visited.Last() ? 1 : 0;
            latest += guest.TargetRoom == visited[1] ? 1 : 0;

            game.RunFrame();
            Assert.Equal(guest.TargetRoom, guest.Room);
            Assert.Equal(rooms, guest.roomsVisited.OrderBy(r => r));
        }

        // The choice is random, so only a lean is checked: the longest-ago room must win more than
        // twice as often as the latest.
        Assert.True(longestAgo > 2 * latest, longestAgo + " moves to the room visited longest ago, " + latest + " to the latest");
    }

    [Fact]
    public void GuestsHeadingForOneRoomSpreadOutBetweenItsWalls()
    {
        var game = Game.Start();
        var room = GameManagement.Manager.rooms[0];
        var guests = GameManagement.GetCharacters(false).Skip(2).Select(p => p.Context).ToList();
        foreach (var guest in guests)
        {
            guest.InterestInRoom = 100;
            guest.SetTarget(WallPair.GetCenter(room), room);
        }

        game.RunFrame();

        foreach (var guest in guests)
        {
            Assert.Equal(room, guest.Room);
            Assert.True(WallPair.IsValid(room, guest.Target, guest.bounds));
            foreach (var other in guests.Where(g => g != guest))
                Assert.True(Mathf.Abs(guest.Target - other.Target) >= CharacterData.scatterDistance);
        }

        var alone = guests[0];
        foreach (var other in GameManagement.GetCharacters(false).Skip(1).Select(p => p.Context).Where(c => c != alone))
            other.SetTarget(0, GameManagement.Manager.rooms[1], false);
        alone.position.x = 100;
        // The Hall's right wall has its inner side at 5.5, so nearWall is 5.49; every scatter from
        // there must still land inside the walls.
        var nearWall = GameManagement.Manager.sceneBounds[room].rightWall.min.x - 0.01f;
        for (int i = 0; i < 10; i++)
            Assert.True(WallPair.IsValid(room, alone.ScatterTarget(nearWall, room), alone.bounds));
    }

    [Fact]
    public void MemoryFindsTheMostAndLeastTrustedTheirRoomsAndTheLastWitness()
    {
        Game.Start();
        var cast = Enumerable.Range(0, 6).Select(Game.Character).ToArray();
        var guest = cast[2];
        var inHall = new[] { cast[0], cast[2], cast[3], cast[4] };
        var trust = new float[] { 10, 40, 0, 50, 50, -60 };
        foreach (var character in cast)
        {
            character.Room = inHall.Contains(character) ? "Hall" : "Library";
            if (character != guest)
            {
                guest.Memory[character].Trust = trust[character.index];
                guest.Memory[character].lastSeenIn = character.Room;
            }
        }

        // Cast 3 and 4 tie at 50, so either may come back.
        Assert.Contains(guest.Memory.GetMostTrustedCharacter(), new[] { cast[3], cast[4] });
        Assert.Equal(cast[5], guest.Memory.GetLeastTrustedCharacter());
        Assert.Equal(new[] { cast[3], cast[4] }, guest.Memory.GetMostTrustedCharactersInRoom());
        Assert.Contains(guest.Memory.GetMostTrustedCharacterInRoom(), new[] { cast[3], cast[4] });
        // Of those in the Hall with the guest (0, 3, 4) the least trusted is 0 at 10; of the two
        // in the Library, 1 at 40 beats 5 at -60.
        Assert.Equal(cast[0], guest.Memory.GetLeastTrustedCharacterInRoom());
        Assert.Equal(cast[1], guest.Memory.GetMostTrustedCharacterNotInRoom());
        // Four characters are in the Hall, but the guest does not count itself.
        Assert.Equal(3, guest.Memory.CharactersInRoom("Hall"));
        // Cast 3 was last seen in the Hall together with 0 and 4; the guest has no entry for
        // itself.
        Assert.Equal(new[] { cast[0], cast[4] }, guest.Memory[cast[3]].LastSeenWith().OrderBy(c => c.index));

        var seen = new float[] { 1, 5, 3, 2, 4 };
        for (int i = 0; i < 5; i++)
            cast[i].Memory[cast[5]].lastSeen = seen[i];

        // Of the lastSeen times 1, 5, 3, 2 and 4, the largest belongs to cast 1.
        Assert.Equal(cast[1], MemoryBank.FindLastWitnessOf(cast[5]));

        // A restart destroys the old game first; the new cast must still yield a witness.
        Game.Start();
        Assert.NotNull(MemoryBank.FindLastWitnessOf(Game.Character(5)));
    }
}
