/*
 * Player controller. It applies WASD forces scaled by static mySpeed, rotates to face the mouse
 * and fires arrows on left click in build index 3. Health is static and shared: SheepProj lowers
 * it through TakeDamage and IsTriggered raises it. Death and boss death show overlays, and Space
 * or M restarts while resetting statics in CyclopsAI and CyclopsAILong. Because statics survive
 * scene loads, every reset must be explicit.
 */
using UnityEngine;

public class TopMove : MonoBehaviour {

    /// <summary>
    /// mySpeed is the force per held key; Start and each level load set it to 100, while EasterEggs
    /// or the J key set it to 1000.
    /// </summary>
    public static float mySpeed;
	private float slowSpeed = 35f;
    private float regSpeed = 100f;
    private float superSpeed = 1000f;
	public static bool isSlow = false;
    public static bool isSuperFast = false;

    public static bool beenInCave = false;
    
    private Vector2 target;
	private float projSpeed = 20f;
    private Vector2 direction;
    private Vector2 myPos;
    public GameObject arrow;
    private GameObject projectile;
    private Quaternion rotation;

    /// <summary>
    /// Health persists across scene loads and is reset to 100 only on the Space or M restart paths.
    /// </summary>
    public static float health = 100f;
	public AudioClip thwip;
	public AudioClip step;
	private bool isWalking;
	/// <summary>
	/// TakeDamage sets gotHit, and the next Update consumes it once; several hits in one frame give
	/// a single knockback.
	/// </summary>
	public static bool gotHit = false;
	public static bool doneDied = false;
	public GameObject cyclops;
	public Font myFont;
	public Texture2D scroll;
	public Texture2D retryThing;
	public Texture2D died;

	/// <summary>
	/// CyclopsAI sets bossDied when boss health reaches zero; bossDoneDied is the instance copy
	/// that drives the GUI overlay.
	/// </summary>
	public static bool bossDied = false;
	private bool bossDoneDied = false;
	public Texture2D bossDiedThing;

	private bool ableToMove;
	public AudioClip ooh;
	public GameObject wallThing;

	public Sprite normalSprite;
	public Sprite superSprite;
	private bool extraSpeedActivated = false;

    private SpriteRenderer spriteRenderer;

    void Start() {
		spriteRenderer = GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = normalSprite;
		
		// StepSounds runs every 0.25 s and plays the step clip only while isWalking is set.
		InvokeRepeating("StepSounds", 0.001f, 0.25f);
		mySpeed = regSpeed;
	}

    void Update() {
        // The sprite is cleared here and restored later in this method, because both branches on
        // extraSpeedActivated assign one.
        spriteRenderer.sprite = null;
		if (bossDied == true) {
			bossDoneDied = true;
			beenInCave = false;
			step = null;

			if (Input.GetKey (KeyCode.Space)) {
				Application.LoadLevel ("Cave");
				bossDied = false;
				bossDoneDied = false;
				doneDied = false;
				health = 100f;
				CyclopsAI.bossHealth = 1000f;
				beenInCave = false;
				CyclopsAILong.throwSpeed = 0.8f;
			}
			
			else if (Input.GetKey (KeyCode.M)) {
				bossDied = false;
				bossDoneDied = false;
				doneDied = false;
				health = 100f;
				CyclopsAI.bossHealth = 1000f;
				CyclopsAILong.throwSpeed = 0.8f;
				beenInCave = false;
				Application.LoadLevel("MainMenu");
			}
		}
		// Health at or below zero is clamped to 0, e.g. 10 minus a 15 hit gives -5 then 0.
		// doneDied also makes CyclopsAI destroy itself. Without a wallThing the Cave reloads;
		// otherwise the wall turns solid.
		if (health <= 0) {
			health = 0;
			doneDied = true;
			beenInCave = false;
			step = null;

			if (wallThing == null) {
				Application.LoadLevel ("Cave");
			} else {
				wallThing.GetComponent<BoxCollider2D>().isTrigger = false;
			}

            if (Input.GetKey(KeyCode.Space))
            {
                Application.LoadLevel("Cave");
                doneDied = false;
                health = 100f;
                CyclopsAI.bossHealth = 1000f;
                beenInCave = false;
                CyclopsAILong.throwSpeed = 0.8f;
            }
			
			else if (Input.GetKey (KeyCode.M)) {
				bossDied = false;
				bossDoneDied = false;
				doneDied = false;
				health = 100f;
				CyclopsAI.bossHealth = 1000f;
				CyclopsAILong.throwSpeed = 0.8f;
				beenInCave = false;
				Application.LoadLevel("MainMenu");
			}
		}
		// The knockback pushes 5000 units of force along negative x, whatever direction the hit
		// came from.
		if (gotHit == true) {
			audio.PlayOneShot(ooh);	

			rigidbody2D.AddForce(new Vector2(-5000f, 0));

			gotHit = false;
		}



		// Super mode needs health exactly 130 and a J press that frame; from 100, six cheeses at 5
		// each reach it. OnLevelWasLoaded later restores mySpeed but leaves extraSpeedActivated
		// set.
		if (health == 130f && Input.GetKeyDown (KeyCode.J)) {
			spriteRenderer.sprite = superSprite;
			extraSpeedActivated = true;
			mySpeed = superSpeed;
		}





		// Only x and y of the mouse offset from the player's screen position feed Atan2; a mouse
		// straight above gives 90°, so the rotation is -4°.
		Vector3 mousePosition = Input.mousePosition;
		mousePosition.z = 5.23f;
		Vector3 objectPosition = Camera.main.WorldToScreenPoint(transform.position);
		mousePosition.x = mousePosition.x - objectPosition.x;
		mousePosition.y = mousePosition.y - objectPosition.y;
		float angle = Mathf.Atan2(mousePosition.y,mousePosition.x)*Mathf.Rad2Deg;
		transform.rotation = Quaternion.Euler(new Vector3(0, 0, (angle-94)));


		// ableToMove simply mirrors !bossDied each frame; movement is also blocked while doneDied
		// is set.
		if (bossDied == false) {
			ableToMove = true;
		}

		if (bossDied == true) {
			ableToMove = false;
		}
		
		if (ableToMove == true) {
			if (doneDied == false) {
				// Each held key adds mySpeed of force in its direction, so opposite keys cancel
				// and a diagonal pushes about 141 at speed 100.
				if (Input.GetKey(KeyCode.D)) {
					isWalking = true;
					rigidbody2D.AddForce(Vector3.right * mySpeed);
				}
				
				if (Input.GetKey(KeyCode.A)) {
					isWalking = true;
					rigidbody2D.AddForce(Vector3.left * mySpeed);
				}
				
				if (Input.GetKey(KeyCode.W)) {
					isWalking = true;
					rigidbody2D.AddForce(Vector3.up * mySpeed);
				}
				
				if (Input.GetKey(KeyCode.S)) {
					isWalking = true;
					rigidbody2D.AddForce(Vector3.down * mySpeed);
				}

				if (!(Input.GetKey (KeyCode.W)) && !(Input.GetKey (KeyCode.A)) && !(Input.GetKey (KeyCode.S)) && !(Input.GetKey (KeyCode.D))) {
					isWalking = false;
				}
			}
		}

		// Normal mode fires once per click through GetKeyDown, while super mode below fires every
		// frame the button is held through GetKey. Both fire only in build index 3 and not on a
		// frame when cheese was eaten.
		if (extraSpeedActivated == false) {
			spriteRenderer.sprite = normalSprite;
			if (Input.GetKeyDown (KeyCode.Mouse0) && Application.loadedLevel == 3 && !IsTriggered.eatingCheese) {
				audio.PlayOneShot(thwip);
				
				myPos = new Vector2 (transform.position.x, transform.position.y);
				target = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				direction = target - myPos;
				direction.Normalize();
				// The +270 turns the arrow sprite to point along its flight.
				rotation = Quaternion.Euler (new Vector3 (0, 0, Mathf.Atan2 (direction.y, direction.x) * Mathf.Rad2Deg + 270)); 
				projectile = (GameObject)Instantiate(arrow, myPos, rotation);
				// Arrow speed is 20 × 2 = 40 units per second along the normalized aim.
				projectile.rigidbody2D.velocity = direction * projSpeed * 2f;
			}
		}

		else if (extraSpeedActivated == true) {
			spriteRenderer.sprite = superSprite;
			if (Input.GetKey (KeyCode.Mouse0) && Application.loadedLevel == 3 && !IsTriggered.eatingCheese) {
				audio.PlayOneShot(thwip);
				
				myPos = new Vector2 (transform.position.x, transform.position.y);
				target = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				direction = target - myPos;
				direction.Normalize();
				rotation = Quaternion.Euler (new Vector3 (0, 0, Mathf.Atan2 (direction.y, direction.x) * Mathf.Rad2Deg + 270)); 
				projectile = (GameObject)Instantiate(arrow, myPos, rotation);
				projectile.rigidbody2D.velocity = direction * projSpeed * 2f;
			}
		}
	}	

	/// <summary>
	/// On any load, speed returns to 100. In build index 2, a player arriving from the cave is
	/// placed at (168, 0). Entering build index 3 sets beenInCave and makes wallThing a passable
	/// trigger, which death turns solid again.
	/// </summary>
	void OnLevelWasLoaded() {
		mySpeed = regSpeed;
		if (Application.loadedLevel == 2) {
			ableToMove = true;
            if (beenInCave == true)
            {
                // Returning from the cave places the hero at x = 168, by the cave's mouth.
                transform.position = new Vector2(168, 0f);
            }
		}

		if (Application.loadedLevel == 3) {
			beenInCave = true;
			wallThing.GetComponent<BoxCollider2D>().isTrigger = true;
		}

	}

	void OnGUI() {
		GUIStyle mStyle = new GUIStyle ();
		mStyle.font = myFont;
		// The font scales with screen width against 1920: at 1280 wide, 100 × 1280 / 1920
		// truncates to 66.
		mStyle.fontSize = (int)(100f * Screen.width / 1920f);
		mStyle.normal.textColor = Color.white;
		mStyle.alignment = TextAnchor.LowerLeft;
		
		if (Application.loadedLevel == 3 && doneDied == false) {
			GUI.Label(new Rect(0, 0, 100 , 100 * Screen.width / 1920f), "Health: " + health, mStyle);
		}

		// The death and boss overlays share StopOnCollide's layout: a full-screen scroll, the
		// retry image, then the result image.
		if (doneDied == true) {
			
			GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), scroll, ScaleMode.ScaleToFit);
			GUI.DrawTexture(new Rect(Screen.width/4,Screen.height/7, Screen.width/2, Screen.height), retryThing, ScaleMode.ScaleToFit);
			GUI.DrawTexture(new Rect(Screen.width/4,Screen.height/4,Screen.width/2, Screen.height/2), died, ScaleMode.ScaleToFit);
		}


				if (bossDoneDied == true) {
			
			GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), scroll, ScaleMode.ScaleToFit);
			GUI.DrawTexture(new Rect(Screen.width/4,Screen.height/7, Screen.width/2, Screen.height), retryThing, ScaleMode.ScaleToFit);
			GUI.DrawTexture(new Rect(Screen.width/4,Screen.height/4,Screen.width/2, Screen.height/2), bossDiedThing, ScaleMode.ScaleToFit);
		}
		
	}
	
	/// <summary>
	/// Static, so SheepProj can call it without a reference; it lowers health and flags the hit for
	/// the next Update.
	/// </summary>
	public static void TakeDamage(float amt) {
		health -= amt;
		gotHit = true;
	}
	
	void StepSounds(){
		if (isWalking == true){
			audio.PlayOneShot(step);
		}
	}

    void ChangeTheSprite() {
        if (spriteRenderer.sprite == normalSprite)
        {
            spriteRenderer.sprite = superSprite;
        }
        else if (spriteRenderer.sprite == superSprite)
        {
            spriteRenderer.sprite = normalSprite;
        }
    }
}
