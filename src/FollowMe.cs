/// <summary>
/// Makes the character follow target while state is Follow.
/// </summary>
public class FollowMe : Call
{
    private CharacterData target;
    private FollowState state;

    public FollowMe(CharacterData target, FollowState state)
    {
        this.target = target;
        this.state = state;
    }

    protected override void DoCall(CharacterData context)
    {
        context.targetCharacter = target;
        context.followState = state;
        context.isFollowing = state == FollowState.Follow;
    }
}
