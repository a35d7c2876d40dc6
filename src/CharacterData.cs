/*
 * Holds one character's runtime state and the decision logic that drives it: interest counters,
 * movement target, room history, memory bank and queued dialogue. UpdateDecisionVariables runs a
 * per-character cycle that, each time frameCounter reaches frameScale, shifts interest in rooms,
 * following and questioning and queues opinion questions. For the inspector, the same cycle lowers
 * trust toward the first character from GetCharacters(false) until the game ends. Room changes go
 * through the Room setter, which refreshes interests and calls OnRoomChange to reorder
 * roomsVisited and scatter the target. GetMessage and WhatDoYouThinkOf build dialogue trees whose
 * answer callbacks adjust trust in Memory, while SetTarget, SetRandomTargetInRoom and
 * ScatterTarget place targets so characters spread out inside a room.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class CharacterData
{
    /// <summary>
    /// Minimum gap ScatterTarget keeps between this character's target and another's; it is halved
    /// after each search pass that finds nothing.
    /// </summary>
    public static float scatterDistance = 0.6f;
    /// <summary>
    /// Length of the decision cycle: the interest changes in UpdateDecisionVariables fire when
    /// frameCounter reaches this value.
    /// </summary>
    public static int frameScale = 1000;

    public bool isAlive = true;
    public float speed = 2f;
    public Vector2 position = new Vector2(0, 2.5f);
    public string animation = "Idle";
    public int frameCounter; // How many frames have passed in the current decision proccess.
    public bool gameStarted = false;

    /// <summary>
    /// Room the current target lies in; SetTarget with an empty room keeps the previous value.
    /// </summary>
    private string targetRoom = string.Empty;
    public CharacterCore character;
    /// <summary>
    /// The x coordinate the character is heading to, possibly moved by ScatterTarget.
    /// </summary>
    private float target;
    public Bounds bounds = new Bounds();
    public float velocity = 2f;
    public float dir = 1f;
    public bool hasNewTarget;
    public FollowState followState = FollowState.Wander;
	public bool isFollowing;
    public CharacterData targetCharacter;
    /// <summary>
    /// Remembered from the last SetTarget call so that OnRoomChange can scatter the target on
    /// arrival in targetRoom.
    /// </summary>
    private bool doScatter = true;
    public int index;
    public int followOrder;
    public int chatOrder;
    public int numberOfAnswers;
    public bool isInConversation;
    public bool targetCharacterWasRequested;
    public bool investigateDeath;
    public bool investigationStarted;
    public bool foundBody;
    public float bodyPosition;

    /// <summary>
    /// Set to the first room ever assigned to Room; later room changes leave it alone.
    /// </summary>
    public string bodyRoom       = string.Empty;

    public CharacterData player = null;
    public CharacterData inspector = null;
    public CharacterData reporter = null;

    /// <summary>
    /// Empty until first assigned; the Room setter treats the empty value as the first placement.
    /// </summary>
    private string room          = string.Empty;

    public CharacterType Type     { get; private set; }
    public CharacterProfile Profile  { get; private set; }
    public MemoryBank Memory   { get; private set; }
    /// <summary>
    /// Kept in most-recently-entered-first order by OnRoomChange; ChangeRooms picks destinations
    /// from it.
    /// </summary>
    public List<string> roomsVisited = new List<string>();

    /// <summary>
    /// Interest counters stay within 0 and their matching maximum; the properties clamp on write,
    /// and UpdateDecisionVariables clamps after each change.
    /// </summary>
    private int interestInRoom;
    private int interestInFollowing;
    private int interestInCharacter;
    public bool characterQuestion;

    /// <summary>
    /// Queued dialogue such as opinion questions; GetMessage offers the oldest entry in place of
    /// the default prompt.
    /// </summary>
    private List<Message> messageList = new List<Message>();

    public List<CharacterData> charactersToInvestigate = new List<CharacterData>();

    public int ROOM_INTEREST_MAX  = 100;
    public int FOLLOW_INTEREST_MAX = 100;
    public int QUESTION_INTEREST_MAX = 100;

    public List<Call> calls = new List<Call>();

    /// <summary>
    /// Requires GameManagement.Manager.rooms to exist; also creates this character's MemoryBank,
    /// which registers itself under this character.
    /// </summary>
    public CharacterData(CharacterProfile profile)
    {
        this.Type = profile.Type;
        this.Profile = profile;
        this.Memory = new MemoryBank(this);
        speed = UnityEngine.Random.Range(2f, 3f);

        // Each character gets its own shuffled copy of the rooms, made by swapping every position
        // with a random one.
        this.roomsVisited = new List<string>(GameManagement.Manager.rooms);
        for (int i = 0; i < this.roomsVisited.Count; i++)
        {
            var index = UnityEngine.Random.Range(0, this.roomsVisited.Count);
            var visited = this.roomsVisited[i];
            this.roomsVisited[i] = this.roomsVisited[index];
            this.roomsVisited[index] = visited;
        }

        // Integer Random.Range excludes its maximum, so follow interest starts at 40 to 99 and
        // question interest at 30 to 69.
        interestInRoom      = UnityEngine.Random.Range(0, 25);
        interestInFollowing = UnityEngine.Random.Range(40, FOLLOW_INTEREST_MAX);
        interestInCharacter = UnityEngine.Random.Range(30, 70);

        // A random start point offsets the characters' cycles so they do not all fire on the same
        // frame.
        this.frameCounter = UnityEngine.Random.Range(0, frameScale);
    }

    public int InterestInRoom
    {
        get { return interestInRoom; }
        set { interestInRoom = Mathf.Clamp(value, 0, ROOM_INTEREST_MAX); }
    }

    public int InterestInFollowing
    {
        get { return interestInFollowing; }
        set { interestInFollowing = Mathf.Clamp(value, 0, FOLLOW_INTEREST_MAX); }
    }

    public int InterestInCharacter
    {
        get { return interestInCharacter; }
        set { interestInCharacter = Mathf.Clamp(value, 0, QUESTION_INTEREST_MAX); }
    }

    /// <summary>
    /// Each call advances the cycle by one tick; a character in conversation returns at once, so
    /// its cycle pauses.
    /// </summary>
    public void UpdateDecisionVariables()
    {
        if (this.isInConversation)
            return;

        // A follower advances an extra tick for each other member of its leader's follower tree:
        // with the leader followed by 3, each follower advances 3 ticks per call and ends a cycle
        // in about 334 calls.
        if (isFollowing)
            frameCounter += targetCharacter.FollowMeCount - 1;

        // Update frame counter
        if (Mathf.Clamp(++frameCounter, 0, frameScale) % frameScale == 0)
        {
            // Reached when the clamped counter equals frameScale, so an overshoot such as 998 to
            // 1001 still ends the cycle; the counter then restarts from 0.
            frameCounter = 0;

            // Following drains follow interest by 0 to 69 and room interest by 0 to 34 per cycle;
            // wandering restores follow interest by up to 39 but drains room interest by up to 49.
            if (isFollowing)
            {
                interestInFollowing -= UnityEngine.Random.Range(0, 70);
                interestInRoom -= UnityEngine.Random.Range(0, 35);
            }
            else
            {
                interestInFollowing += UnityEngine.Random.Range(0, 40);
                interestInRoom -= UnityEngine.Random.Range(0, 50);
            }

            interestInFollowing = Mathf.Clamp(interestInFollowing, 0, FOLLOW_INTEREST_MAX);
            // Question interest only rises here, by 0 to 39 per cycle; the final action added in
            // WhatDoYouThinkOf sets it back to 0.
            interestInCharacter = Mathf.Clamp(interestInCharacter + UnityEngine.Random.Range(0, 40), 0, QUESTION_INTEREST_MAX);

            // While characterQuestion is set, no further opinion question is queued.
            if (interestInCharacter == QUESTION_INTEREST_MAX && !characterQuestion)
            {
                var characters = new List<CharacterProfile>(GameManagement.GetCharacters(true));
                // If any other character is missing from Memory, the list is emptied and nothing
                // is asked; otherwise only living guests other than this character remain.
                // Iterating backwards keeps RemoveAt from skipping entries.
                for (int i = characters.Count - 1; i >= 0; i--)
                {
                    if (!Memory.ContainsKey(characters[i].Context) && characters[i].Context != this)
                    {
                        characters.Clear();
                        break;
                    }

                    if (!Memory.ContainsKey(characters[i].Context) ||
                        Memory[characters[i].Context].isAlive == false ||
                        characters[i].Type != CharacterType.Guest || // Guests are the only ones with guilt (so no talking with the inspector).
                        characters[i].Context == this)
                    {
                        characters.RemoveAt(i);
                    }
                }

                if (characters.Count > 0)
                {
                    messageList.Add(WhatDoYouThinkOf(characters[UnityEngine.Random.Range(0, characters.Count)].Context));

                    characterQuestion = true;
                }
            }

            interestInRoom = Mathf.Clamp(interestInRoom, 0, ROOM_INTEREST_MAX);

            // Each cycle the inspector loses 5 trust in the first character from
            // GetCharacters(false); starting from 0, it reaches the clamped floor of -100 after 20
            // cycles, which ends the game.
            if (Type == CharacterType.Inspector)
            {
                Memory[GameManagement.GetCharacters(false)[0].Context].Trust -= 5;

                if (Memory[GameManagement.GetCharacters(false)[0].Context].Trust == -100)
                {
                    UnityEngine.Debug.Log("GameOver");
                    GameManagement.Manager.gameOver = true;
                }

                // With fewer than 3 characters in its room, the inspector drops room interest to
                // 0, and EvaluateInterestInRoom answers that by maxing its follow interest.
                if (CharacterProfile.GetCharactersInRoom(this.Room, false).Length < 3)
                    interestInRoom = 0;
            }
        }
    }

    public float Target { get { return target; } }
    public string TargetRoom { get { return targetRoom;} }

    /// <summary>
    /// Entering a room raises room interest to the maximum when not following; when following, both
    /// room and follow interest rise to a random value between the current one and the maximum. The
    /// first assignment only records the room and copies it to bodyRoom. OnRoomChange runs on every
    /// assignment, even to the same room.
    /// </summary>
    public string Room { get { return room; } set 
        {
            if (room != string.Empty)
            {
                if (!isFollowing)
                {
                    interestInRoom = ROOM_INTEREST_MAX;
                }
                else
                {
                    interestInFollowing = UnityEngine.Random.Range(interestInFollowing, FOLLOW_INTEREST_MAX + 1);
                    interestInRoom = UnityEngine.Random.Range(interestInRoom, ROOM_INTEREST_MAX + 1);
                }

                room = value;
            }
            else
            {
                room = value;
                bodyRoom = room;
            }

            OnRoomChange();
        } }

    /// <summary>
    /// Counts direct followers plus their followers recursively: if B follows A and C follows B,
    /// A's count is 2 and B's is 1.
    /// </summary>
    public int FollowMeCount
    {
        get
        {
            int count = 0;
            foreach (var profile in GameManagement.GetCharacters(false))
            {
                if (profile.Context.targetCharacter == this &&
                    profile.Context.isFollowing)
                {
                    count += 1 + profile.Context.FollowMeCount;
                } 
            }

            return count;
        }
    }

    public Texture2D BubbleTexture
    {
        get
        {
            return Profile.bubble;
        }

        set
        {
            Profile.bubble = value;
        }
    }

    public Vector3 Position { get { return new Vector3(this.position.x, this.position.y); } }

    /// <summary>
    /// Builds the root dialogue for the player talking to this character: talk, meet in another
    /// room, name someone distrusted, or end. Each call rebuilds the whole tree and may consume one
    /// queued message.
    /// </summary>
    public Message GetMessage()
    {
        var characters = GameManagement.GetCharacters(true).ToArray();
        // On the first call, player and inspector are taken from the first two entries of
        // GetCharacters(true).
        if (inspector == null)
        {
            player = characters[0].Context;
            inspector = characters[1].Context;
        }

        var str = GameManagement.GetMessage(Type, "interact");
        Message output;
        
		AnswerList list = new AnswerList();

        AnswerList list2 = new AnswerList();

        AnswerList listOfOpinions = new AnswerList();

        // Builds the "Do you trust...?" submenu; i indexes both CharacterProfile.Characters and
        // characters, index 0 is answered as "Me" and index 1, the inspector, is skipped.
        for (int i = 0; i < CharacterProfile.Characters.Length; i++)
        {
            if (i == 1)
                continue;

            if (Profile.Name != CharacterProfile.Characters[i].Name && 
                CharacterProfile.Characters[i].Context.isAlive == true)
            {
                // Trust tiers are above 60, above 20, below -60, and neutral otherwise; in the
                // neutral case, an opinion not yet recorded turns the reply into a question back
                // to the player through WhatDoYouThinkOf.
                if (Memory[characters[i].Context].Trust > 60)
                {
                    if (i == 0)
                        listOfOpinions.Add("Me", new Message(this, "Of course!"), (a) =>
                        {

                        });
                    else
                        listOfOpinions.Add(CharacterProfile.Characters[i].Name, new Message(this, "I trust them."), (a) =>
                        {

                        }, CharacterProfile.Characters[i].lightColor);
                }
                else if (Memory[characters[i].Context].Trust > 20)
                {
                    if (i == 0)
                        listOfOpinions.Add("Me", new Message(this, "I trust you."), (a) =>
                            {
                               
                            });
                    else
                        listOfOpinions.Add(CharacterProfile.Characters[i].Name, new Message(this, "I trust them."), (a) =>
                            {

                            }, CharacterProfile.Characters[i].lightColor);
                }
                else if (Memory[characters[i].Context].Trust < -60)
                {
                    if (i == 0)
                        listOfOpinions.Add("Me", new Message(this, "I don't trust you."), (a) =>
                            {
                                
                            });
                    else
                        listOfOpinions.Add(CharacterProfile.Characters[i].Name, new Message(this, "I don't trust them."), (a) =>
                            {

                            }, CharacterProfile.Characters[i].lightColor);
                }
                else if (i == 0)
                {
                    listOfOpinions.Add("Me", new Message(this, "I don't know..."), (a) =>
                        {
                            
                        });
                }
                else if (!Memory[player].knownOpinions.Contains(CharacterProfile.Characters[i].Context))
                {
                    listOfOpinions.Add(CharacterProfile.Characters[i].Name, WhatDoYouThinkOf(CharacterProfile.Characters[i].Context, "I don't know. What do you think?"), (a) =>
                        {

                        }, CharacterProfile.Characters[i].lightColor);
                }
                else 
                {
                    listOfOpinions.Add(CharacterProfile.Characters[i].Name, new Message(this, "I'm not sure."), (a) =>
                        {

                        }, CharacterProfile.Characters[i].lightColor);
                }

            }

        }

        listOfOpinions.Add("Nevermind.", new Message(this, "Ok."));
        // The replies name the least and most trusted characters that Memory still marks as alive.
        CharacterProfile leastTrusted = Memory.GetLeastTrustedCharacter().Profile;
        list2.Add("Who do you think is the killer?", new Message(this, "I bet it's " + leastTrusted.Name + "."));

        CharacterProfile mostTrusted = Memory.GetMostTrustedCharacter().Profile;
        list2.Add("Who do you think we can trust?", new Message(this, "I think " + mostTrusted.Name + " is trustworthy."));

        list2.Add("Do you trust...?", new Message(this, "Who?", listOfOpinions));

        
        list2.Add("Nevermind.", new Message(this, "Ok."));

        // A queued message, oldest first, replaces the default prompt behind "Lets talk." and is
        // removed once offered.
        if (this.messageList.Count > 0)
        {
            output = this.messageList[0];
            this.messageList.RemoveAt(0);
        }
        else
        {
            output = new Message(this, "What would you like to talk about?", list2);
        }

        list.Add("Lets talk.", output);

        list2 = new AnswerList();

        // Each room answer calls MeetUpRequest, which reads the answer text as the destination
        // room name.
        for (int i = 0; i < GameManagement.Manager.rooms.Length; i++)
            list2.Add(GameManagement.Manager.rooms[i], new Message(this, "OK. See you there."), new AnswerFunction(MeetUpRequest));

        list2.Add("Nevermind", new Message(this, "Ok."));
        output = new Message(this, "Where?", list2);


        list.Add("Can we talk in another room?", output);

        list2 = new AnswerList();


        // Starts at 2 to skip the player and inspector. Naming a character the speaker trusts
        // above 20 costs 15 player trust; below 20 it gains 15 player trust and the named
        // character loses 10; exactly 20 changes nothing.
        for (int j = 2; j < CharacterProfile.Characters.Length; j++)
        {
            // Declared inside the loop so each answer's callback captures its own character.
            var inQuestion = CharacterProfile.Characters[j].Context;
            if (Profile.Name != CharacterProfile.Characters[j].Name)
            {
                list2.Add(CharacterProfile.Characters[j].Name, new Message(this, "Hmmm."), (a) =>
                    {
                        if (Memory[inQuestion].Trust > 20)
                            Memory[player].Trust -= 15;
                        else if (Memory[inQuestion].Trust < 20)
                        {
                            Memory[player].Trust += 15;
                            Memory[inQuestion].Trust -= 10;
                        }
                    }, CharacterProfile.Characters[j].lightColor);
            }
        }

        list2.Add("No, nevermind.", new Message(this, "If you're sure..."));
        list.Add("I don't really trust...", new Message(this, "Who?", list2));

        list.Add("It's nothing.", new Message(this, "Ok."), (a) =>
            {

            });

        output = new Message(this, str, list);

        return output;
    }


    public Message WhatDoYouThinkOf(CharacterData character, string msg = "")
    {
        var l = new AnswerList();
        l.Add("I trust them.", new Message(this, "Sure thing."), (a) =>
            {
                if (!Memory[player].knownOpinions.Contains(character))
                    Memory[player].knownOpinions.Add(character);

                if (Memory[character].Trust > 20)
                {
                    Memory[player].Trust += 15;
                    Memory[character].Trust += 10;
                }
                else if (Memory[character].Trust < 20)
                {
                    Memory[player].Trust -= 20;
                }
            });

        l.Add("I don't trust them.", new Message(this, "Sure thing."), (a) =>
            {
                if (!Memory[player].knownOpinions.Contains(character))
                    Memory[player].knownOpinions.Add(character);
                
                if (Memory[character].Trust > 20)
                {
                    Memory[player].Trust -= 15;
                }
                else if (Memory[character].Trust < 20)
                {
                    Memory[player].Trust += 15;
                    Memory[character].Trust -= 10;
                }
            });

        l.Add("I don't really know.", new Message(this, "Hmmm..."));

        // An empty msg yields the default question naming the character.
        if (msg == string.Empty)
            msg = "What do you think about " + character.Profile.Name + "?";

        var output = new Message(this, msg, l);

        // The attached action resets question interest to 0, so a new question must build up
        // again.
        output.AddActionToLastMessage((data) => 
            {
                this.interestInCharacter = 0;
            });

        return output;
    }

    /// <summary>
    /// Only the inspector, or a character trusting the player above 50, follows the player; it adds
    /// 5 trust and its response becomes the chosen answer's reply.
    /// </summary>
    public void FollowRequest(AnswerList a)
    {
        if (this.Type == CharacterType.Inspector || Memory[player].Trust > 50)
        {
            a.answers[a.index].Reply = new Message(this, GameManagement.GetMessage(Type, "follow_response_yes"));
            Profile.AddCall(new FollowMe(player, FollowState.Follow));
            Memory[player].Trust += 5;
        }
    }

    /// <summary>
    /// Drops following and any investigation, zeroes follow interest, and queues a move to the room
    /// named by the chosen answer's text.
    /// </summary>
    public void MeetUpRequest(AnswerList a)
    {
        this.interestInFollowing = 0;
        isFollowing = false;
        investigateDeath = false;
        investigationStarted = false;
        foundBody = false;
        var selectTargetRoom = a.answers[a.index].Text;

        Profile.AddCall(new SelectRandomTargetInRoom(selectTargetRoom));
    }

    /// <summary>
    /// Scatters at once only when already in targetRoom; otherwise the stored doScatter lets
    /// OnRoomChange scatter on arrival.
    /// </summary>
    public void SetTarget(float newTarget, bool doScatter = true)
    {
        this.hasNewTarget = true;
        this.target = newTarget;
        this.doScatter = doScatter;
        
        if (room == targetRoom && doScatter)
            this.target = ScatterTarget(target, targetRoom);
    }

    /// <summary>
    /// An empty newRoom keeps the current targetRoom.
    /// </summary>
    public void SetTarget(float newTarget, string newRoom, bool doScatter = true)
    {
        if (newRoom != string.Empty && newRoom != targetRoom)
            targetRoom = newRoom;

        SetTarget(newTarget, doScatter);
    }

	/// <summary>
	/// Moves the current room to the front of roomsVisited so the list stays most-recent-first,
	/// then scatters the target if this is the target room.
	/// </summary>
	private void OnRoomChange()
	{
        for (int i = 0; i < roomsVisited.Count; i++)
        {
            if (this.roomsVisited[i] == room)
            {
                this.roomsVisited.RemoveAt(i);
            }
        }

        this.roomsVisited.Insert(0, room);

        if (this.room == targetRoom && doScatter)
            this.target = ScatterTarget(this.target, this.targetRoom);
	}

    /// <summary>
    /// Returns a point near newTarget that is not within dist of the target of any non-player
    /// character in targetRoom; when newTarget itself is not valid, returns the room center.
    /// </summary>
    public float ScatterTarget(float newTarget, string targetRoom)
    {
        var sameTargetRoomProfiles = CharacterProfile.GetCharactersGoingToRoom(targetRoom, false);
        var dist = CharacterData.scatterDistance;
        var stepSize = 3.0f;

        if (WallPair.IsValid(targetRoom, newTarget, this.bounds))
        {
            // Each pass probes outward from a random offset of 0 to 0.4, growing by up to 3 per
            // step while either side is still valid; if a pass finds nothing, step and spacing are
            // halved and the search restarts.
            while (true)
            {
                var offset = UnityEngine.Random.Range(0.0f, 0.4f);
                var rtnLeftFound = false;
                var rtnRightFound = false;
                var rtnLeft = 0.0f;
                var rtnRight = 0.0f;

                // Go to the left and right of the desired destination to find an empty spot, starting small then increasing by a random step each loop.
                while (WallPair.IsValid(targetRoom, newTarget + offset, this.bounds) || WallPair.IsValid(targetRoom, newTarget - offset, this.bounds))
                {
                    var leftIsClear = WallPair.IsValid(targetRoom, newTarget - offset, this.bounds);
                    var rightIsClear = WallPair.IsValid(targetRoom, newTarget + offset, this.bounds);

                    // Check to see if there is an open spot on the right.
                    foreach (var other in sameTargetRoomProfiles)
                    {
                        if (other.Type == CharacterType.Player || other.Context == this)
                            continue;

                        // Check if other characters already have this point as a destination.
                        var inRange = (Mathf.Abs(other.Context.target - (newTarget + offset)) < dist && other.Context.Room == targetRoom);

                        if (inRange)
                        {
                            rightIsClear = false;
                        } 
                    }

                    if (rightIsClear && !rtnRightFound)
                    {
                        rtnRight = newTarget + offset;
                        rtnRightFound = true;
                    }

                    foreach (var other in sameTargetRoomProfiles)
                    {
                        if (other.Type == CharacterType.Player || other.Context == this)
                            continue;
                        
                        // Check if other characters already have this point as a destination.
                        var inRange = (Mathf.Abs(other.Context.target - (newTarget - offset)) < dist && other.Context.Room == targetRoom);

                        if (inRange) 
                            leftIsClear = false;
                    }
                    
                    if (leftIsClear && !rtnLeftFound)
                    {
                        rtnLeft = newTarget - offset;
                        rtnLeftFound = true;
                    }

                    // When both sides are open, the one nearer the current x wins: at x 2 with
                    // candidates 5.3 and 4.7, 4.7 is returned.
                    if (rtnLeftFound && rtnRightFound)
                    {
                        return Mathf.Abs(this.position.x - rtnRight) < Mathf.Abs(this.position.x - rtnLeft) ? rtnRight : rtnLeft;
                    }

                    offset += UnityEngine.Random.Range(0.0f, stepSize);
                }

                // Once both sides leave the valid area, the one side found in this pass, if any,
                // is returned.
                if (rtnRightFound)
                {
                    return rtnRight;
                }
                else if (rtnLeftFound)
                {
                    return rtnLeft;
                }

                stepSize /= 2.0f;
                dist /= 2.0f;
            }
        }

        // An invalid starting point falls back to the room center.
        return WallPair.GetCenter(targetRoom);
    }

    /// <summary>
    /// Samples x uniformly between the room's wall centers until WallPair.IsValid accepts it, then
    /// targets it with scattering on; an empty room means the current room.
    /// </summary>
    public void SetRandomTargetInRoom(string room = "")
    {
        if (room == string.Empty)
            room = this.room;
        

        var wall = GameManagement.Manager.sceneBounds[room];
        var x = UnityEngine.Random.Range(wall.leftWall.center.x, wall.rightWall.center.x);

        while (!(WallPair.IsValid(room, x, this.bounds)))
        {
            x = UnityEngine.Random.Range(wall.leftWall.center.x, wall.rightWall.center.x);
        }

        SetTarget(x, room);
    }

    /// <summary>
    /// Returns -1, 0 or 1 when other is left of, level with or right of this character on x.
    /// </summary>
    public int GetDirectionOf(CharacterData other)
    {
        var direction = 0;

        if (other.position.x < position.x)
            direction = -1;
        else if (other.position.x > position.x)
            direction = 1;

        return direction;
    }

    public override string ToString()
    {
        return string.Format("[CharacterData: Index={0}, IsFollowing={1}", index, isFollowing);
    }
}
