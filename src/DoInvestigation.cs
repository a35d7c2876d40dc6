/// <summary>
/// Call that sets the character's investigateDeath flag.
/// </summary>
public class DoInvestigation : Call
{

    protected override void DoCall(CharacterData context)
    {
        context.investigateDeath = true;
    }
}
