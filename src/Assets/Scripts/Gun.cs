/*
 * Spawns one bullet at the weapon point moving along vel, destroying it after three seconds.
 */
using UnityEngine;

public class Gun : Weapon
{
    protected override void Fire()
    {

        bullet = Instantiate(bulletPrefab, bulletSpawnPos.position, transform.rotation);
       
        bullet.GetComponent<Rigidbody2D>().velocity = vel*bulletVel;
       
        Destroy(bullet, 3);


    }

}
