/*
 * Builds the game on Awake and advances it one step per Update. Awake registers itself as Manager,
 * makes a wall pair for each room, creates the cast with a CharacterData and a scene object each,
 * puts each character on the target SetRandomTargetInRoom picks in the first room of its
 * roomsVisited, and sets up every memory last. Update walks a copy of the living list, running
 * each character's queued calls, moving it toward its target x and letting each non-player follow
 * its leader or weigh its room. The static helpers read Manager and CharacterProfile.Characters,
 * so they need Awake to have run.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Starts the game and runs it: builds the rooms and the cast, and on each frame moves every living
/// character and lets it decide what to do next, until gameOver is set.
/// </summary>
public class GameManagement : MonoBehaviour
{
    public static GameManagement Manager;

    /// <summary>
    /// rooms and roomWidths pair up by index, so roomWidths needs an entry for every room or Awake
    /// throws while building the walls.
    /// </summary>
    public string[] rooms = { "Hall", "Library", "Kitchen", "Ballroom", "Conservatory" };
    public float[] roomWidths = { 12f, 8f, 10f, 14f, 9f };
    /// <summary>
    /// Keyed by room name; WallPair.IsValid and GetCenter look rooms up here, so a name not in
    /// rooms throws KeyNotFoundException.
    /// </summary>
    public Dictionary<string, WallPair> sceneBounds = new Dictionary<string, WallPair>();
    public bool gameOver;

    private List<CharacterProfile> living;
    private EvaluateInterestInRoom evaluateInterestInRoom = new EvaluateInterestInRoom();
    private ChangeRooms changeRooms = new ChangeRooms();

    private static Dictionary<string, string> messages = new Dictionary<string, string>
    {
        { "Player interact", "Yes?" },
        { "Player follow_response_yes", "Right behind you." },
        { "Inspector interact", "Have you seen anything unusual?" },
        { "Inspector follow_response_yes", "Lead the way." },
        { "Guest interact", "Oh, hello there." },
        { "Guest follow_response_yes", "Very well, I'll come along." }
    };

    private void Awake()
    {
        // Set first because GetCharacters, RemoveOnDeath and WallPair go through Manager; a later
        // GameManagement replaces it.
        Manager = this;

        for (int i = 0; i < rooms.Length; i++)
        {
            // Walls sit symmetrically about x = 0, each 1 wide and 5 high. For the Hall, width 12:
            // centres at -6 and 6, inner sides at -5.5 and 5.5, and GetCenter gives 0.
            sceneBounds[rooms[i]] = new WallPair
            {
                leftWall = new Bounds(new Vector3(-roomWidths[i] / 2, 0), new Vector3(1, 5)),
                rightWall = new Bounds(new Vector3(roomWidths[i] / 2, 0), new Vector3(1, 5))
            };
        }

        // Order matters: code and tests take index 0 as the player and 1 as the inspector.
        CharacterProfile.Characters = new[]
        {
            new CharacterProfile("Alex Moor", CharacterType.Player, new Color(1f, 1f, 1f)),
            new CharacterProfile("Inspector Hale", CharacterType.Inspector, new Color(0.4f, 0.6f, 1f)),
            new CharacterProfile("Lady Crane", CharacterType.Guest, new Color(0.8f, 0.4f, 0.9f)),
            new CharacterProfile("Colonel Reed", CharacterType.Guest, new Color(0.9f, 0.3f, 0.3f)),
            new CharacterProfile("Doctor Marsh", CharacterType.Guest, new Color(0.3f, 0.8f, 0.4f)),
            new CharacterProfile("Miss Vale", CharacterType.Guest, new Color(1f, 0.8f, 0.3f))
        };
        // A separate list, so RemoveOnDeath leaves Characters whole.
        living = new List<CharacterProfile>(CharacterProfile.Characters);

        for (int i = 0; i < living.Count; i++)
        {
            var profile = living[i];
            profile.Context = new CharacterData(profile) { index = i };

            profile.owner = new GameObject();
            // The AudioSource and its clip come before Speaker, whose Awake runs inside
            // AddComponent and starts that source, so the music starts with a clip in place.
            profile.owner.AddComponent<AudioSource>().clip = new AudioClip();
            profile.owner.AddComponent<Speaker>();
            profile.Context.character = profile.owner.AddComponent<CharacterCore>();
        }

        foreach (var profile in living)
        {
            var room = profile.Context.roomsVisited[0];
            profile.Context.SetRandomTargetInRoom(room);
            profile.Context.Room = room;
            // Position starts on the target, so the first frame's step is zero.
            profile.Context.position.x = profile.Context.Target;
        }

        // Memory is set up only once every character has its Context and room.
        foreach (var profile in living)
            new InitializeMemory().Process(profile.Context);
    }

    private void Update()
    {
        if (gameOver)
            return;

        // Iterates a copy, so a character removed from living during the loop does not break it.
        foreach (var profile in GetCharacters(false))
        {
            var character = profile.Context;

            // Calls run before the alive check, so a character a call leaves dead skips the rest
            // of its turn; clearing afterwards makes each call run once.
            foreach (var call in character.calls)
                call.Process(character);

            character.calls.Clear();

            if (!character.isAlive)
                continue;

            // Changing rooms is instant: Room takes TargetRoom on the character's next turn, while
            // x still walks toward Target.
            if (character.Room != character.TargetRoom)
                character.Room = character.TargetRoom;

            var step = character.speed * Time.deltaTime;
            // Moves at most speed × deltaTime without overshooting. With speed 3 and deltaTime
            // 1/60 the step is 0.05: a target 2 ahead gains 0.05, one 0.02 ahead is reached
            // exactly.
            character.position.x += Mathf.Clamp(character.Target - character.position.x, -step, step);

            character.UpdateDecisionVariables();

            if (profile.Type == CharacterType.Player)
                continue;

            // A follower retargets to its leader's x and room every turn and makes no room choice
            // of its own; others change rooms only when the interest check completes.
            if (character.isFollowing)
                character.SetTarget(character.targetCharacter.position.x, character.targetCharacter.Room, false);
            else if (evaluateInterestInRoom.Process(character) == BranchStatus.Completed)
                changeRooms.Process(character);
        }
    }

    /// <summary>
    /// When the scene unloads, the cast's memory banks leave the registry with it.
    /// </summary>
    private void OnDestroy()
    {
        foreach (var profile in CharacterProfile.Characters)
            profile.Context.Memory.Release();
    }

    /// <summary>
    /// The whole cast in the order of CharacterProfile.Characters, or only the living in that order.
    /// </summary>
    public static List<CharacterProfile> GetCharacters(bool includeDead)
    {
        // Both return new lists, so callers may change them without touching the cast or living.
        if (includeDead)
            return new List<CharacterProfile>(CharacterProfile.Characters);

        return new List<CharacterProfile>(Manager.living);
    }

    public static void RemoveOnDeath(CharacterProfile profile)
    {
        // Removing someone already gone does nothing; the profile stays in Characters.
        Manager.living.Remove(profile);
    }

    public static string GetMessage(CharacterType type, string key)
    {
        // Guest and interact make the key "Guest interact", giving "Oh, hello there."; an unknown
        // pair throws KeyNotFoundException.
        return messages[type + " " + key];
    }
}
