using UnityEngine;

/// <summary>
/// The two walls of a room. A character stands in the room between the inner sides of the walls.
/// </summary>
public class WallPair
{
    public Bounds leftWall;
    public Bounds rightWall;

    public static bool IsValid(string room, float x, Bounds bounds)
    {
        var walls = GameManagement.Manager.sceneBounds[room];

        return x - bounds.extents.x > walls.leftWall.max.x && x + bounds.extents.x < walls.rightWall.min.x;
    }

    public static float GetCenter(string room)
    {
        var walls = GameManagement.Manager.sceneBounds[room];

        return (walls.leftWall.center.x + walls.rightWall.center.x) / 2;
    }
}
