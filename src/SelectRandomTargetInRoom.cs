/// <summary>
/// Queued call that, when run, picks a new random target for the character in the given room.
/// </summary>
public class SelectRandomTargetInRoom : Call
{
    private string room;

    public SelectRandomTargetInRoom(string room)
    {
        this.room = room;
    }

    protected override void DoCall(CharacterData context)
    {
        context.SetRandomTargetInRoom(room);
    }
}
