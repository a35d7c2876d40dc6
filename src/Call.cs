/// <summary>
/// A one-off action on a character, queued with CharacterProfile.AddCall. It always completes.
/// </summary>
public class Call : Branch<CharacterData>
{
    public override BranchStatus Process(CharacterData context)
    {
        DoCall(context);

        return BranchStatus.Completed;
    }

    protected virtual void DoCall(CharacterData context)
    {
    }
}
