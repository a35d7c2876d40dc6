/// <summary>
/// A character's role; GameManagement's cast has one Player, one Inspector and four Guests.
/// </summary>
public enum CharacterType
{
    Player,
    Inspector,
    Guest
}
