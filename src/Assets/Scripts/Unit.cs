/*
 * Drives one of two player characters from keyboard input: moving, jumping, crouching and firing
 * the Weapon it picked up, plus dying to projectiles, pits and lasers. isAlive gates most of this;
 * it turns true three seconds after Start and false in Die, which also reports to Stagemanager.
 */
using UnityEngine;

using UnityEngine.UI;

using DG.Tweening;
public class Unit : MonoBehaviour
{
    public GameObject winLabelprefab;
    public bool isAlive;
    public bool isCrouched;

    public bool isPlayer1;
   
    [HideInInspector]
    public GameObject deathParticle;

    [HideInInspector]
    public GameObject MiddleDeathParticle;
    public Text bulletTextField;



    [Header("Controls")]
	public KeyCode jumpKeyCode;
    public KeyCode shootKeyCode;
    public KeyCode crouchKeyCode;
	
	public string HorizontalNumber;
   
    public float jumpHeight;

    public Weapon currentWeapon;
    public Transform weaponPoint;

    public float speed;
    float startingSpeed;

	public float raycastLength;

    bool isPressingDown;
    bool changeGunPosOnce;

    
    protected Rigidbody2D rb;
	protected Animator animator;
	

    float gunPosOffsetX = 0.05f;
    float gunPosOffsetY = 0.3f;



    [Header("Sounds")]
    public AudioClip pitDeath;
    public AudioClip hitDeath;
    public AudioClip laserDeath;
    public AudioClip jump;

    bool playSound;

    AudioSource source;


    void Start()
    {
      
        // Movement, jumps, shots and trigger hits are ignored until Alive runs, unless isAlive was
        // already set true.
        Invoke("Alive", 3);
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        source = GetComponent<AudioSource>();
        startingSpeed = speed;

        

    }

    void Update()
    {
        
        // Player1 reads the Horizontal axis and faces right when armed; the other unit reads
        // Horizontal2 and faces 180 degrees.
        if(isPlayer1)
        { 
        float horizontalInput = Input.GetAxisRaw("Horizontal");

        Move(horizontalInput, Vector3.zero);
        }

        else
        {
            float horizontalInput = Input.GetAxisRaw("Horizontal2");
            Move(horizontalInput, new Vector3(0, 180, 0));
        }
        if (Input.GetKeyDown(jumpKeyCode))
        {
            Jump();
        }

        if (Input.GetKeyDown(crouchKeyCode))
        {

            // The flag stays set until the key is released, so the crouch block below keeps
            // applying each frame while the key is held.
            isPressingDown = true;
        }

        // The crouch only applies when the unit is grounded, so landing while the key is held also
        // crouches; it zeroes both velocity components every frame.
        if (isPressingDown && isAlive && OnTerrain(0))
        {
            rb.velocity = new Vector2(0, 0);

            animator.SetBool("Crouched", true);
            isCrouched = true;

            // The guard shrinks the collider and lowers weaponPoint by (-0.05, -0.3) in world
            // space once per crouch; repeating it every frame would keep pushing the gun down.
            if (!changeGunPosOnce)
            {
                Vector2 newOffset = GetComponent<BoxCollider2D>().offset;
                newOffset.y = 0.4f;
                GetComponent<BoxCollider2D>().offset = newOffset;
                
                Vector2 newSize = GetComponent<BoxCollider2D>().size;
                newSize.y = 0.8f;
                GetComponent<BoxCollider2D>().size = newSize;

                Vector3 gunPosOffset = new Vector3(-gunPosOffsetX, -gunPosOffsetY, 0);
                weaponPoint.position += gunPosOffset;

                changeGunPosOnce = true;
            }

            speed = 0;
               

        }
        if (Input.GetKeyUp(crouchKeyCode))
        {
            isPressingDown = false;
            animator.SetBool("Crouched", false);
            isCrouched = false;

            // The crouch changes are undone only if they were applied, restoring offset 0.59 and
            // height 1.16; speed is restored either way.
            if (changeGunPosOnce)
            {
               
                Vector2 newOffset = GetComponent<BoxCollider2D>().offset;
                newOffset.y = 0.59f;
                GetComponent<BoxCollider2D>().offset = newOffset;

                Vector2 newSize = GetComponent<BoxCollider2D>().size;
                newSize.y = 1.16f;
                GetComponent<BoxCollider2D>().size = newSize;

                Vector3 gunPosOffset = new Vector3(gunPosOffsetX, gunPosOffsetY, 0);
                weaponPoint.position += gunPosOffset;


                changeGunPosOnce = false;
            }

            speed = startingSpeed;

        }

        if (currentWeapon != null && Input.GetKeyDown(shootKeyCode))
        {

            Shoot();
        }

        // Held fire repeats only for Machinegun; the extra call on the press frame is refused by
        // FireGun, because the first shot just reset timeSinceShot.
        if (currentWeapon != null && currentWeapon.GetType() == typeof(Machinegun) && Input.GetKey(shootKeyCode))
        {

            Shoot();
        }

        if (currentWeapon != null)
        {

            bulletTextField.text = "Bullets left: " + currentWeapon.bulletNumber;
        }

        
    }

    /// <summary>
    /// rotationIfHasWeapon is the fixed facing used while armed; unarmed, facing follows the sign
    /// of the input and stays unchanged at zero input.
    /// </summary>
    void Move(float horizontalInput, Vector3 rotationIfHasWeapon)
    {


        if (isAlive)
        {

            Vector2 velocity = rb.velocity;
            velocity.x = horizontalInput * speed;
            rb.velocity = velocity;

           
			//while holding a weapon the unit keeps facing its fixed direction
                if (currentWeapon != null )
            {


                transform.localEulerAngles = rotationIfHasWeapon;
              
            
            }

            else
            { 
			//without a weapon the unit faces the direction it moves in
            if (horizontalInput < 0)
            {

                transform.localEulerAngles = new Vector3(0, 180, 0);

            }

            if (horizontalInput > 0)
            {

                transform.localEulerAngles = Vector3.zero;

            }
            }

            animator.SetFloat("Speed", Mathf.Abs(velocity.x));

            if(currentWeapon != null)
            {
				//animation for having the gun
                animator.SetBool("GotWeapon", true);

            }
        }

    }
    void Shoot()
    {

        if (isAlive)
        {
            // FireGun returns true only when a bullet was fired, so no sound plays while reloading
            // or out of ammo.
            playSound = currentWeapon.FireGun();
            if (playSound)
            { 
            source.PlayOneShot(currentWeapon.weaponSound);
            }

        }
    }

    void Jump()
    {

        if (isAlive)
        {

                
            
            // A grounded jump replaces y velocity with jumpHeight and keeps x; a press in the air
            // only sets the InAir animator flag.
            if (OnTerrain(0))
            {


                rb.velocity = new Vector2(rb.velocity.x, jumpHeight);
                

                source.PlayOneShot(jump);

                animator.SetBool("InAir", false);

            }
            else
            { animator.SetBool("InAir", true); }

        }

    }


    void OnTriggerEnter2D(Collider2D coll)
    {

        if (isAlive)
        {

            if (coll.gameObject.tag == "projectile")
            {

            source.PlayOneShot(hitDeath);

            GameObject particleClone = Instantiate(deathParticle);

                // worldPositionStays false keeps the prefab's local transform relative to the
                // unit, so the particle spawns on and follows the body.
                particleClone.transform.SetParent(transform, false);

            // The tint goes on the colliding projectile's sprite, not the unit's; the time scale
            // below slows the whole game to a tenth of normal speed.
            SpriteRenderer renderer = coll.GetComponent<SpriteRenderer>();

            renderer.color = new Color(1, 0.1f, 0.1f, 1);

            animator.SetBool("IsDead", true);

            Time.timeScale = 0.1f;
            Die();

            }

            if (coll.gameObject.tag == "pit")
            {

            source.PlayOneShot(pitDeath);
                    
            Die();

            }


            if (coll.gameObject.tag == "laser")
            {


            source.PlayOneShot(laserDeath);

            // This particle is only placed at the unit's position, not parented, and the unit's
            // sprite and collider are then switched off.
            GameObject particleClone = Instantiate(MiddleDeathParticle);

            particleClone.transform.position = transform.position;

            GetComponent<SpriteRenderer>().enabled = false;

            GetComponent<BoxCollider2D>().enabled = false;
            
            
            Die();

            }


        }

    }
    void Die()
    {

        // Only the first death while the match runs spawns the win label, because gameEnded is set
        // right after.
        if (!Stagemanager.instance.gameEnded)
        {

            winLabelprefab = Instantiate(winLabelprefab);

        }

        Stagemanager.instance.gameEnded = true;

        Stagemanager.instance.Die();



        if (currentWeapon != null)
        {
            currentWeapon.carriedWeapon.GetComponent<Renderer>().enabled = false;
        }

        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        isAlive = false;
    }

    void Alive()
    {

        isAlive = true;

    }
    /// <summary>
    /// Casts a ray straight down from the position shifted by xOffset, hitting only the Terrain
    /// layer; any hit means the unit is grounded.
    /// </summary>
    protected bool OnTerrain(float xOffset)
    {

        LayerMask mask = LayerMask.GetMask("Terrain");

        Vector3 playerPosition = transform.position;
        playerPosition.x += xOffset;

        Debug.DrawRay(playerPosition, new Vector2(0, -1) * raycastLength);

        RaycastHit2D hit = Physics2D.Raycast(playerPosition, new Vector2(0, -1), raycastLength, mask);


        return hit.collider != null;

    }
}
