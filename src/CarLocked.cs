using UnityEngine;

/// <summary>
/// Whether a garage car is still locked, and what it costs.
/// </summary>
public class CarLocked : MonoBehaviour
{
    public bool carLocked;
    public int carPrice;
}
