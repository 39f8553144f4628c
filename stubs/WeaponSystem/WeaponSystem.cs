// Stand-in for the weapon system package the game's scripts call: WeaponLauncher launches one copy of its
// projectile object from the launcher's position and facing; DamageManager holds hit points. Not its code.
using UnityEngine;

public class WeaponLauncher : MonoBehaviour
{
    public GameObject Missile;

    public void Shoot()
    {
        Instantiate(Missile, transform.position, transform.rotation);
    }
}

public class DamageManager : MonoBehaviour
{
    public int HP = 100;
}
