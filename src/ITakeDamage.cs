using UnityEngine;

/// <summary>
/// Anything that bullets, blows and explosions can hurt: the hero, zombies and mission targets.
/// </summary>
public interface ITakeDamage
{
    void GetDamage(int damage, Vector3 position);
}
