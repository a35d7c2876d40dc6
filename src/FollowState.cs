/// <summary>
/// Set by FollowMe; only Follow turns isFollowing on.
/// </summary>
public enum FollowState
{
    Wander,
    Follow
}
