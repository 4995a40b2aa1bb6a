using UnityEngine;

public class Gun : Weapon
{
    protected override void Fire()
    {

        bullet = Instantiate(bulletPrefab, bulletSpawnPos.position, transform.rotation) as GameObject;
       
        bullet.GetComponent<Rigidbody2D>().velocity = vel*bulletVel;
       
        Destroy(bullet, 3);


    }

}
