/*
 * Talks to characters through their message trees, choosing answers by index or by text, and
 * checks the replies and the trust, interest, following and room changes the chosen answers cause.
 */
using System.Linq;
using Xunit;

public class TalkingTests
{
    /// <summary>
    /// Finds the answer by its text; a text not offered gives index -1, and Choose then throws.
    /// </summary>
    private static Message Reply(AnswerList list, string text)
    {
        return list.Choose(list.answers.FindIndex(a => a.Text == text));
    }

    [Fact]
    public void TalkingToAGuestOffersTopicsAndOpinionsByTrust()
    {
        Game.Start();
        var guest = Game.Character(2);
        var player = Game.Character(0);
        var (trusted, doubted, neutral) = (Game.Character(3), Game.Character(4), Game.Character(5));
        guest.Memory[player].Trust = 70;
        guest.Memory[trusted].Trust = 30;
        guest.Memory[doubted].Trust = -70;
        guest.Memory[neutral].Trust = 0;

        var message = guest.GetMessage();
        Assert.Equal(GameManagement.GetMessage(CharacterType.Guest, "interact"), message.Text);
        Assert.Equal(new[] { "Lets talk.", "Can we talk in another room?", "I don't really trust...", "It's nothing." }, message.Answers.answers.Select(a => a.Text));

        var topics = message.Answers.Choose(0).Answers;
        // The first topic names the least trusted (-70), the second the most trusted, the player
        // at 70.
        Assert.Equal("I bet it's " + doubted.Profile.Name + ".", topics.Choose(0).Text);
        Assert.Equal("I think " + player.Profile.Name + " is trustworthy.", topics.Choose(1).Text);

        var opinions = Reply(topics, "Do you trust...?").Answers;
        // Me, then the other guests in cast order, then Nevermind.; the inspector is not offered.
        Assert.Equal(new[] { "Me", trusted.Profile.Name, doubted.Profile.Name, neutral.Profile.Name, "Nevermind." }, opinions.answers.Select(a => a.Text));
        Assert.Equal("Of course!", Reply(opinions, "Me").Text);
        Assert.Equal("I trust them.", Reply(opinions, trusted.Profile.Name).Text);
        Assert.Equal("I don't trust them.", Reply(opinions, doubted.Profile.Name).Text);

        var counterQuestion = Reply(opinions, neutral.Profile.Name);
        Assert.Equal("I don't know. What do you think?", counterQuestion.Text);
        guest.InterestInCharacter = 50;
        // Answer 2 drops the guest's interest in characters to 0 without recording an opinion
        // about neutral; answer 0 is then given.
        counterQuestion.Answers.Choose(2);
        Assert.Equal(0, guest.InterestInCharacter);
        Assert.DoesNotContain(neutral, guest.Memory[player].knownOpinions);
        counterQuestion.Answers.Choose(0);

        opinions = Reply(Reply(guest.GetMessage().Answers, "Lets talk.").Answers, "Do you trust...?").Answers;
        Assert.Equal("I'm not sure.", Reply(opinions, neutral.Profile.Name).Text);
        Assert.Equal("I trust you.", Reply(opinions, "Me").Text);
    }

    [Fact]
    public void ACuriousGuestAsksItsQuestionOnceAndTheAnswerChangesTrust()
    {
        var game = Game.Start();
        var guest = Game.Character(2);
        var player = Game.Character(0);
        guest.InterestInCharacter = 100;
        guest.InterestInRoom = 100;
        // Full interest and a counter one short of frameScale, so the next frame's cycle leaves
        // the guest with a question.
        guest.frameCounter = CharacterData.frameScale - 1;
        game.RunFrame();

        var question = guest.GetMessage().Answers.Choose(0);
        var about = CharacterProfile.Characters.Single(p => question.Text == "What do you think about " + p.Name + "?").Context;
        Assert.Equal(CharacterType.Guest, about.Type);
        Assert.NotEqual(guest, about);

        guest.Memory[player].Trust = 0;
        guest.Memory[about].Trust = 50;
        question.Answers.Choose(0);
        // With trust 0 in the player and 50 in the subject, the first answer raises them to 15 and
        // 60, records the opinion and spends the interest.
        Assert.Equal(15, guest.Memory[player].Trust);
        Assert.Equal(60, guest.Memory[about].Trust);
        Assert.Contains(about, guest.Memory[player].knownOpinions);
        Assert.Equal(0, guest.InterestInCharacter);

        // The question is asked once: the same first answer now leads to the usual topic prompt.
        Assert.Equal("What would you like to talk about?", guest.GetMessage().Answers.Choose(0).Text);
    }

    [Fact]
    public void MeetingInAnotherRoomStopsFollowingAndInvestigatingAndTakesTheGuestThere()
    {
        var game = Game.Start();
        var guest = Game.Character(2);
        var player = Game.Character(0);
        guest.Profile.AddCall(new FollowMe(player, FollowState.Follow));
        guest.Profile.AddCall(new DoInvestigation());
        game.RunFrame();

        var room = GameManagement.Manager.rooms.First(r => r != guest.Room && r != player.Room);
        var rooms = Reply(guest.GetMessage().Answers, "Can we talk in another room?").Answers;
        Assert.Equal("OK. See you there.", Reply(rooms, room).Text);
        Assert.False(guest.isFollowing);
        Assert.False(guest.investigateDeath);

        // The move takes one frame, as Update sets Room from TargetRoom.
        game.RunFrame();
        Assert.Equal(room, guest.Room);
    }

    [Fact]
    public void DoubtingSomeoneChangesTrustByHowMuchTheGuestTrustsThem()
    {
        Game.Start();
        var guest = Game.Character(2);
        var player = Game.Character(0);
        var other = Game.Character(3);
        var names = Reply(guest.GetMessage().Answers, "I don't really trust...").Answers;
        Assert.Equal(new[] { other.Profile.Name, Game.Character(4).Profile.Name, Game.Character(5).Profile.Name, "No, nevermind." }, names.answers.Select(a => a.Text));

        guest.Memory[player].Trust = 0;
        guest.Memory[other].Trust = 30;
        Reply(names, other.Profile.Name);
        // At trust 30 in the named character the player loses 15 and the named keeps 30.
        Assert.Equal((-15, 30), (guest.Memory[player].Trust, guest.Memory[other].Trust));

        guest.Memory[other].Trust = 10;
        Reply(names, other.Profile.Name);
        // At 10 the player regains 15, back to 0, and the named falls to 0.
        Assert.Equal((0, 0), (guest.Memory[player].Trust, guest.Memory[other].Trust));

        guest.Memory[other].Trust = 20;
        Reply(names, other.Profile.Name);
        // At 20 neither trust changes.
        Assert.Equal((0, 20), (guest.Memory[player].Trust, guest.Memory[other].Trust));
    }

    [Fact]
    public void AskedToFollowTheInspectorAndTheTrustingFollowThePlayerAndTrustItMore()
    {
        var game = Game.Start();
        var player = Game.Character(0);
        var followers = new[] { Game.Character(1), Game.Character(2), Game.Character(3) };
        followers[0].Memory[player].Trust = 0;
        followers[1].Memory[player].Trust = 60;
        followers[2].Memory[player].Trust = 50;
        var replies = followers.Select(follower =>
        {
            follower.GetMessage();
            follower.frameCounter = 0;
            var request = new AnswerList();
            // The reply starts null; Choose runs FollowRequest before reading Reply, so the
            // request can set the reply itself.
            request.Add("Follow me.", null, follower.FollowRequest);
            return request.Choose(0);
        }).ToList();

        // The inspector at 0 and the guest at 60 accept and queue a call; the guest at 50 does
        // neither and its reply stays null.
        Assert.Equal(new[] { 1, 1, 0 }, followers.Select(f => f.calls.Count));
        Assert.Equal(new[] { "Lead the way.", "Very well, I'll come along.", null }, replies.Select(r => r?.Text));
        game.RunFrame();
        // The queued calls run this frame: each follower's trust in the player rises by 5, from 0
        // to 5 and from 60 to 65.
        Assert.Equal(new float[] { 5, 65, 50 }, followers.Select(f => f.Memory[player].Trust));
        Assert.Equal(new[] { true, true, false }, followers.Select(f => f.isFollowing && f.targetCharacter == player));

        var room = GameManagement.Manager.rooms.First(r => r != player.Room);
        player.SetTarget(WallPair.GetCenter(room), room);
        // Two frames suffice: the player comes first in living, so in the first frame it enters
        // the room before the followers retarget to it, and in the second their Room catches up.
        game.RunFrame();
        game.RunFrame();
        Assert.All(followers.Take(2), f => Assert.Equal(room, f.Room));
    }
}
