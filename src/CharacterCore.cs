using UnityEngine;

/// <summary>
/// The character's body in the scene.
/// </summary>
public class CharacterCore : MonoBehaviour
{
}
