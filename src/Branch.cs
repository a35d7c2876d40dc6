/// <summary>
/// One step of a character's behaviour, run on a context such as a CharacterData.
/// </summary>
public abstract class Branch<T>
{
    public abstract BranchStatus Process(T context);
}
