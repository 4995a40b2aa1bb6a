/*
 * Base class for pickup weapons: a Unit touching one takes it and it attaches to that unit's
 * weaponPoint. FireGun picks a direction, checks reload time and ammo, then calls the Fire
 * override.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{

    [Header("Weapon Options")]
    public int bulletNumber;

    public GameObject bulletPrefab;
    public GameObject carriedWeapon;

    public float bulletVel;

    public bool isPickedUp;
  
    [Space(20)]
    public GameObject bullet;
    protected Transform bulletSpawnPos;

    public float reloadTime = 1f;
    /// <summary>
    /// Update adds frame time here; FireGun needs it to strictly exceed reloadTime (1.02 &gt; 1
    /// allows a shot) and resets it to 0.
    /// </summary>
    protected float timeSinceShot = 1f;
    public Transform weaponPoint;

    [Header("Sounds")]
    public AudioClip weaponSound;
    public AudioClip pickup;
    
    public AudioSource AudioSo;
    protected Vector3 vel;
    void Update()
    {
        timeSinceShot += Time.deltaTime;
    }

    public bool FireGun()
    {

        // After pickup the weapon's parent is weaponPoint; that object's parent name sets the
        // direction: Player1 fires right, any other holder fires left.
        if(transform.parent.parent.name == "Player1")
        {
             vel = Vector3.right;
        }
        else
        {
             vel = -Vector3.right;
 
        }
         

        // Each success costs one bullet; with bulletNumber 2, two allowed calls fire and later
        // calls return false.
        if (reloadTime < timeSinceShot && bulletNumber > 0)
        {
            Fire();

            timeSinceShot = 0f;

            bulletNumber--;

            return true;
        }
            return false;
    }

    protected virtual void Fire()


    { 
    }


    void OnTriggerEnter2D(Collider2D coll) {

        Unit unit = coll.GetComponent<Unit>();



        if (unit && !isPickedUp)


        {
            if(unit.currentWeapon != null)
            { unit.currentWeapon.carriedWeapon.GetComponent<Renderer>().enabled = false; }
            
            unit.currentWeapon = this;

            isPickedUp = true;


            // Turning off the pickup collider and sprite, together with isPickedUp, keeps the
            // weapon from being taken again.
            GetComponent<Collider2D>().enabled = false;
            GetComponent<Renderer>().enabled = false;
            carriedWeapon.GetComponent<Renderer>().enabled = true;

            AudioSo.PlayOneShot(pickup);

            bulletSpawnPos = unit.weaponPoint;

            transform.parent = bulletSpawnPos;

            transform.localPosition = Vector3.zero;
       
            transform.localEulerAngles = Vector3.zero;

            unit.bulletTextField.text = "Bullets left: " + bulletNumber;

            // Forces the facing that Unit.Move uses while armed: Player1 at 0 degrees, the other
            // unit at 180.
            if(unit.isPlayer1)
            {
                if (unit.transform.localEulerAngles.y > 0)
                {
                    unit.transform.localEulerAngles = Vector3.zero;

                }

            }

            if(!unit.isPlayer1)
            {
                if (unit.transform.localEulerAngles.y < 180)
                {
                    unit.transform.localEulerAngles = new Vector3(0, 180, 0);

                }

            }


        }
    }
}
