using UnityEngine;

/// <summary>
/// Marks a tutorial pointer sprite inside a building, so click effects and flashes (BaseBuilding,
/// FakeBuilding) leave it alone.
/// </summary>
public class TutoIndicator : MonoBehaviour
{
}
