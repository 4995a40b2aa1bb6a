/*
 * Fires three bullets per shot in a spread, each with its own random vertical speed.
 */
using UnityEngine;
using System.Collections.Generic;

public class Shotgun : Weapon
{
    int direction;

   List<float> randomFloats = new List<float>();
    

    protected override void Fire()
    {

       if(transform.parent.parent.name == "Player1")
        { direction = 1; }
        else
        { direction = -1; }

        // These are upper, middle and lower bands; the list is cleared after firing, so index i
        // always matches this shot's three values.
        randomFloats.Add(Random.Range(0.2f, 0.8f));
        randomFloats.Add(Random.Range(-0.2f, 0.2f));
        randomFloats.Add(Random.Range(-0.4f, -0.2f));

        for (int i = 0; i <= 2; i++)
        {

            bullet = Instantiate(bulletPrefab, bulletSpawnPos.position, transform.rotation);

            bullet.GetComponent<Rigidbody2D>().velocity = new Vector3(direction,  randomFloats[i], 0)*bulletVel;
            Destroy(bullet, 3);

        }

        randomFloats.Clear();

    }

}
