// Stand-ins for the outside Realistic FPS Prefab scripts that the game uses: only the members its
// scripts call. Movement, combat and ragdolls are not simulated; the host sets what a hit would change.
using UnityEngine;

public class AI : MonoBehaviour
{
    public int firstWaypoint;
    public bool followPlayer;
    public WaypointGroup waypointGroup;
    public int factionNum;
    public float runSpeed;
    public float runAnimSpeed;
}

public class WaypointGroup : MonoBehaviour { }

public class CharacterDamage : MonoBehaviour
{
    public float hitPoints;
}

public class NPCAttack : MonoBehaviour { }

public class RemoveBody : MonoBehaviour { }

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints;
    public float maximumHitPoints;
    public bool RedImageEffectBool;

    public void ApplyDamage(float damage, Transform attacker, bool isMeleeAttack)
    {
        hitPoints -= damage;
    }
}

public class PlayerWeapons : MonoBehaviour
{
    public WeaponBehavior CurrentWeaponBehaviorComponent;
}

public class WeaponBehavior : MonoBehaviour
{
    public int bulletsLeft;
    public int ammo;
}
