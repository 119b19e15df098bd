/*
 * Drops bombs from the player. Update fires once on each rising edge of
 * Impulse1UIButtons.CommandFire. FireABomb spawns a bomb one unit below the ship along the ship's
 * local down, then attaches ballistic motion, a two-second lifetime and a contact explosion that
 * plays a sound and spawns a poof effect at the hit point. A drop sound plays when the bomb is
 * released.
 */
using UnityEngine;

public class PlayerWeaponLauncher : MonoBehaviour
{
    bool prevFire;
    static System.Action<Vector3> fb;

	public static PlayerWeaponLauncher Attach(GameObject player)
    {
        //start up the weapon launcher
        return player.AddComponent<PlayerWeaponLauncher>();
    }

    void FireABomb()
    {
        GameObject goBomb=Instantiate(
            Resources.Load<GameObject>("Prefabs/20160131_bomb1_prefab")) as GameObject;

        // Rotating Vector3.down by the ship's rotation gives its local down, so the bomb starts
        // below the ship even when it is tilted.
        Vector3 burstPos=transform.position+transform.rotation*Vector3.down;
        goBomb.transform.position=burstPos;
        goBomb.transform.rotation=transform.rotation;

        Ballistic.Attach(goBomb,transform.rotation*Vector3.down*10f,Vector3.down*5f);
        TTL.Attach(goBomb,2f);
        ContactExploder.Attach(goBomb,0.25f,delegate (Vector3 p) {
                AUDIO.Play("20160201_expl1",false,1);
                Instantiate(
                    Resources.Load<GameObject>("Prefabs/20160201_bomb_poof_prefab"),
                    p,
                    Quaternion.identity);

            }
        );

        AUDIO.Play("20160201_dropbomb",false,1);

    }

    void Update()
    {
        if(prevFire==false && Impulse1UIButtons.CommandFire==true)
        {
            FireABomb();
        }
        
        prevFire=Impulse1UIButtons.CommandFire;
        // The flag is consumed every frame. prevFire keeps the value read before the clear, so a
        // source that sets the flag on consecutive frames fires only once.
        Impulse1UIButtons.CommandFire=false;

    }
}
