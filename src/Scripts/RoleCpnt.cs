/*
 * Controls a player character with a velocity, input handling, fog-mask scrolling and death
 * detection. Each Update reads input, which sets an axis-aligned velocity after wall checks:
 * keyboard in the editor, or the shared GameRoot input direction on phones. It then counts down
 * the turn timer, scrolls the fog mask, runs the scale animation, checks for a fall below the
 * camera and forwards to the current RoleState. FixedUpdate applies the velocity and clamps Y to a
 * band around the camera. GameRoot mode changes reset speeds and the static ConstValue ray offsets
 * that the wall raycasts read, so Start needs GameRoot.instance to exist.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class RoleCpnt : MonoBehaviour {

	/// <summary>
	/// Velocity in world units per second, applied in FixedUpdate; every input branch sets one axis
	/// and zeroes the other, so movement stays axis-aligned.
	/// </summary>
	public float curSpeedX;
	public float curSpeedY;

	//游戏角色动画
	public SkeletonAnimation skAnim;

	public GameObject particle;

	/// <summary>
	/// Replaced in Start by a RoleIdle built from this and the previous value; Update calls
	/// OnUpdate on it every frame, so it must not be null after Start.
	/// </summary>
	public RoleState curState;

	[HideInInspector]
	public float moveSpeed;
	[HideInInspector]
	public float animSpeed;
	[HideInInspector]
	public float perfectTurnTimer;

	[HideInInspector]
	public bool isDead;

	//牵引钥匙
	public GameObject key;

	/// <summary>
	/// Selects the fog-mask texture property and mirrors horizontal input: when false, left input
	/// moves toward +X and right toward -X.
	/// </summary>
	public bool isLeft = true;

	public bool isInVortex;

	public InputDirection lastMoveDirection = InputDirection.center;
	public bool isControlable = true;

	/// <summary>
	/// Its Determin methods return a code read in InputEditor: 0 starts movement, 1 and 2 shift the
	/// character by transDelta on the other axis, and 3 or any other value does nothing.
	/// </summary>
	public RayDeterminOnRole rayDetect;

	public AudioSource audioSource;

	private Vector2 originTouchPos;
	private string curAnimName;

	private Material mask;
	/// <summary>
	/// Converts local position to texture offset, so 512 units of movement shift the offset by 1.
	/// </summary>
	private float maskOffsetRateX = 0.001953f;//1/512
	private float maskOffsetRateY = 0.001953f;//1/512
	private string maskName;

	private bool isMoving;
	private int keyNum;

	/// <summary>
	/// Step in local units that InputEditor applies on the axis perpendicular to the pressed key
	/// when the ray code is 1 or 2.
	/// </summary>
	private float transDeltaX = 20;
	private float transDeltaY = 20;

	private bool isSwaping;
	private bool isInLaser;
	/// <summary>
	/// Target X scale that SwapAnim grows back to.
	/// </summary>
	private float ScaleX;

	// Use this for initialization
	void Start () {
		// Without a GameRoot the mask stays null and MaskMove does nothing.
		if (GameRoot.instance != null)
		{
			mask = GameRoot.instance.fog.GetComponent<Renderer>().material;
		}

		// Shader texture property whose offset MaskMove writes.
		maskName = isLeft ? "_MaskMain" : "_MaskOff";

		// ChangeMode runs each time GameRoot raises this event, rewriting speeds and the static
		// ray offsets.
		GameRoot.instance.ChangeModeEvt += ChangeMode;

		moveSpeed = GameRoot.instance.testData.roleDefaultSpeed;
		animSpeed = GameRoot.instance.testData.roleDefaultAnimSpeed;
		perfectTurnTimer = GameRoot.instance.testData.perfectTurnIntervalTime;

		key.SetActive (false);

		ScaleX = 102.0f;

		//audio
		AudioInit();

		// Must come last so the idle state sees the speeds and audio set up above.
		curState = new RoleIdle(this, curState);

	}

	void OnEnable () {
		// Control is restored each time the component is re-enabled, whatever SetControlable set
		// before.
		isControlable = true;
	}

	// Update is called once per frame
	void Update () {

		// Input runs first so the velocity it sets is the one FixedUpdate applies next.
		if (isControlable)
		{
			InputControl ();
		}

		perfectTurnTimer -= Time.deltaTime;

		MaskMove ();

		// Runs every frame, not only during a swap; at full scale it adds 10 and clamps straight
		// back to ScaleX, so it holds the X scale at 102.
		SwapAnim ();

		// Checked before the state update, so the state sees the Over switch on the same frame.
		DetectDeath();

		curState.OnUpdate ();

	}

	void FixedUpdate () {

		// Movement is frozen while the swap animation regrows the scale.
		if (!isSwaping) {
			transform.Translate (new Vector2 (curSpeedX, curSpeedY) * Time.fixedDeltaTime, Space.World);	
		}

		const float DeltaYMax = 2048;
		const float DeltaYMin = 922;

		// Despite the names, maxY is the lower bound and minY the upper one: with the camera at y
		// 1000 the character is kept within [-1048, 1922].
		float maxY = Camera.main.transform.localPosition.y - DeltaYMax;
		float minY = Camera.main.transform.localPosition.y + DeltaYMin;

		Vector3 targetPos = transform.localPosition;
		targetPos.y = Mathf.Clamp (transform.localPosition.y, maxY, minY);

		transform.localPosition = targetPos;

	}

	public void SetInLaser(bool isInLaser)
	{
		this.isInLaser = isInLaser;
	}

	public bool IfInLaser()
	{
		return isInLaser;
	}

	/// <summary>
	/// Collapses X scale to 0; SwapAnim adds 10 per frame, so after 11 frames it passes 102, is
	/// clamped there and isSwaping clears.
	/// </summary>
	public void Swap()
	{
		isSwaping = true;
		transform.localScale = new Vector2 (0, transform.localScale.y);
	}

	void SwapAnim()
	{
		transform.localScale = new Vector3 (transform.localScale.x + 10.0f, transform.localScale.y);

		if (transform.localScale.x > ScaleX) {
			transform.localScale = new Vector3 (ScaleX, transform.localScale.y);
			isSwaping = false;
		}
	}

	public void SetControlable(bool isControlable)
	{
		this.isControlable = isControlable;
	}

	/// <summary>
	/// Adds a signed delta to the key count and shows the key only while the count is positive. A
	/// decrease is ignored when the count is already zero or below, but a large one can still
	/// overshoot: 1 plus -3 gives -2.
	/// </summary>
	public void KeyNum (int number) {

		if (keyNum <= 0 && number < 0) {
			return;
		}

		keyNum += number;

		if (keyNum > 0) {
			key.SetActive (true);
		} else {
			key.SetActive (false);
		}
	}

	public void SetAnim (string stateName, bool loop) {
		// Only restarts track 0 when the name changes, so calling again with the same name and a
		// different loop flag has no effect.
		if (curAnimName != stateName) {
			skAnim.state.SetAnimation (0, stateName, loop);

			curAnimName = stateName;
		}
	}
		
	/// <summary>
	/// Reads the new mode, copies that colour's speeds from testData and writes the ray offsets.
	/// Because ConstValue is static, the offsets apply to every RoleCpnt. Blue uses wider offsets
	/// than the other modes. The current velocity keeps its old magnitude until the next input sets
	/// it.
	/// </summary>
	void ChangeMode () {
		
		switch (GameRoot.instance.gameMode) {
		case MapType.Default:

			moveSpeed = GameRoot.instance.testData.roleDefaultSpeed;
			animSpeed = GameRoot.instance.testData.roleDefaultAnimSpeed;

			ConstValue.rayDeltaXLeft = 0.205f;
			ConstValue.rayDeltaXRight = 0.205f;
			ConstValue.rayDeltaYUp = 0.51f;
			ConstValue.rayDeltaYDown = 0.07f;
				
			break;
		case MapType.Red:
			
			moveSpeed = GameRoot.instance.testData.roleRedSpeed;
			animSpeed = GameRoot.instance.testData.roleRedAnimSpeed;

			ConstValue.rayDeltaXLeft = 0.205f;
			ConstValue.rayDeltaXRight = 0.205f;
			ConstValue.rayDeltaYUp = 0.51f;
			ConstValue.rayDeltaYDown = 0.07f;
			
			break;
		case MapType.Green:
			
			moveSpeed = GameRoot.instance.testData.roleGreenSpeed;
			animSpeed = GameRoot.instance.testData.roleGreenAnimSpeed;

			ConstValue.rayDeltaXLeft = 0.205f;
			ConstValue.rayDeltaXRight = 0.205f;
			ConstValue.rayDeltaYUp = 0.51f;
			ConstValue.rayDeltaYDown = 0.07f;
			
			break;
		case MapType.Yellow:
			
			moveSpeed = GameRoot.instance.testData.roleYellowSpeed;
			animSpeed = GameRoot.instance.testData.roleYellowAnimSpeed;

			ConstValue.rayDeltaXLeft = 0.205f;
			ConstValue.rayDeltaXRight = 0.205f;
			ConstValue.rayDeltaYUp = 0.51f;
			ConstValue.rayDeltaYDown = 0.07f;
			
			break;
		case MapType.Blue:
			
			moveSpeed = GameRoot.instance.testData.roleBlueSpeed;
			animSpeed = GameRoot.instance.testData.roleBlueAnimSpeed;
			
			ConstValue.rayDeltaXLeft = 0.22f;
			ConstValue.rayDeltaXRight = 0.22f;
			ConstValue.rayDeltaYUp = 0.523f;
			ConstValue.rayDeltaYDown = 0.06f;
			
			break;
		case MapType.Purple:
			
			moveSpeed = GameRoot.instance.testData.rolePurpleSpeed;
			animSpeed = GameRoot.instance.testData.rolePurpleAnimSpeed;

			ConstValue.rayDeltaXLeft = 0.205f;
			ConstValue.rayDeltaXRight = 0.205f;
			ConstValue.rayDeltaYUp = 0.51f;
			ConstValue.rayDeltaYDown = 0.07f;
			
			break;
		}

	}

	void DetectDeath() {
		
		string meters;
		string time;
		
		//判定角色是否死亡
		if (!(GameRoot.instance.curState is OverState) && transform.localPosition.y < Camera.main.transform.localPosition.y - 1150) {
			GameRoot.instance.curState.OnSwitch (GameStatus.Over);

			meters = GameRoot.instance.testData.meters.ToString ();
			time = GameRoot.instance.lastLivingTime.ToString ();

			var dictionary = new Dictionary<string, object>();
			dictionary.Add("meters", meters);
			dictionary.Add("time", time);
			// Sends a custom event named Death with distance and survival time as strings.
			Analytics.CustomEvent("Death", dictionary);

			Death (meters, time);

            if (!GameRoot.instance.AdSwitch)
            {
                return;
            }

			// The ad counter only advances when ads are switched on and not purchased. It
			// post-increments, so the ad shows when the old value is 4, 9 and so on, on every
			// fifth death.
			if (!GameRoot.instance.testData.purchaseAD) {
				if (GameRoot.instance.testData.playedNumForAds++ % 5 == 4) {
					GameObject.Find ("Canvas").GetComponent<UnityAdsExample> ().ShowAd ();
				}
			}
		}
			
	}

	public void Death (string meters, string time) {


	}

	//判定输入信息
	void InputControl() {

		// Both iphone and android route to InputAndroid; windows reads no input here.
		if (!isDead) {
			switch (GameRoot.instance.platform) {
			case PlatForm.editor:
				InputEditor ();
				break;
			case PlatForm.windows:
				break;
			case PlatForm.iphone:
				InputAndroid ();
				break;
			case PlatForm.android:
				InputAndroid ();
				break;
			}
		}
	}

	void InputIphone () {
		
		switch (GameRoot.instance.inputDirection) {
		
		case InputDirection.up:

			curSpeedY = moveSpeed;
			curSpeedX = 0;

			break;
		case InputDirection.down:

			curSpeedY = -moveSpeed;
			curSpeedX = 0;

			break;
		case InputDirection.left:
			
			curSpeedX = isLeft ? -moveSpeed : moveSpeed;
			curSpeedY = 0;

			break;
		case InputDirection.right:
			
			curSpeedX = isLeft ? moveSpeed : -moveSpeed;
			curSpeedY = 0;

			break;
		case InputDirection.center:
			break;
		}
	}

	void InputAndroid () {
		
		// Direction comes from GameRoot.inputDirection and persists between frames. A new velocity
		// is only set when DetectSurroundWall finds the way clear, so a character already moving
		// keeps its current velocity when the new direction is blocked.
		switch (GameRoot.instance.inputDirection) {
		
		case InputDirection.up:

			if (DetectSurroundWall (Vector3.up)) {
				curSpeedY = moveSpeed;
				curSpeedX = 0;
			}

			// The blocked sound only plays when the character is standing still and the requested
			// way is obstructed; Play restarts the clip each frame this holds.
			if (curSpeedX == 0 && curSpeedY == 0) {
				if (!DetectSurroundWall (Vector3.up)) {
					audioSource.clip = AudioMgr.GetAudioClip (AudioCategory.roleBlockedSFX);
					audioSource.Play ();
				}
			}

			break;
		case InputDirection.down:
			
			if (DetectSurroundWall (Vector3.down)) {
				curSpeedY = -moveSpeed;
				curSpeedX = 0;
			}

			if (curSpeedX == 0 && curSpeedY == 0) {
				if (!DetectSurroundWall (Vector3.down)) {
					audioSource.clip = AudioMgr.GetAudioClip (AudioCategory.roleBlockedSFX);
					audioSource.Play ();
				}
			}

			break;
		case InputDirection.left:

			// Mirrored as in the velocity sign below, so the ray checks the side the character
			// will actually move toward.
			if (DetectSurroundWall (isLeft ? Vector3.left : Vector3.right)) {
				curSpeedX = isLeft ? -moveSpeed : moveSpeed;
				curSpeedY = 0;
			}

			if (curSpeedX == 0 && curSpeedY == 0) {
				if (!DetectSurroundWall (isLeft ? Vector3.left : Vector3.right)) {
					audioSource.clip = AudioMgr.GetAudioClip (AudioCategory.roleBlockedSFX);
					audioSource.Play ();
				}
			}

			break;
		case InputDirection.right:

			if (DetectSurroundWall (isLeft ? Vector3.right : Vector3.left)) {
				curSpeedX = isLeft ? moveSpeed : -moveSpeed;
				curSpeedY = 0;
			}

			if (curSpeedX == 0 && curSpeedY == 0) {
				if (!DetectSurroundWall (isLeft ? Vector3.right : Vector3.left)) {
					audioSource.clip = AudioMgr.GetAudioClip (AudioCategory.roleBlockedSFX);
					audioSource.Play ();
				}
			}

			break;
		case InputDirection.center:
			break;
		}
	}

	void InputEditor () {

			//左右
			if (Input.GetKey (KeyCode.D)) {

				// The ray side is mirrored by isLeft so the check matches the direction the
				// velocity will take.
				switch (isLeft ? rayDetect.DeterminRight () : rayDetect.DeterminLeft ()) {
				case 0:
					curSpeedX = isLeft ? moveSpeed : -moveSpeed;
					curSpeedY = 0;

					// Recording the direction keeps the shared GameRoot input in step with
					// keyboard control.
					GameRoot.instance.inputDirection = InputDirection.right;

					break;
				case 1:
					transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y + transDeltaY, transform.localPosition.z);
					break;
				case 2:
					transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y - transDeltaY, transform.localPosition.z);
					break;
                case 3:
                    //触碰到的是障碍
                    break;
				default:
					break;
				}

				// The sound check uses the layer-9 raycast in DetectSurroundWall, not rayDetect,
				// so the two checks can disagree.
				if (curSpeedX == 0 && curSpeedY == 0) {
					if (!DetectSurroundWall (isLeft ? Vector3.right : Vector3.left)) {
						audioSource.clip = AudioMgr.GetAudioClip (AudioCategory.roleBlockedSFX);
						audioSource.Play ();
					}
				}

			} else if (Input.GetKey (KeyCode.A)) {
				
				switch (isLeft ? rayDetect.DeterminLeft () : rayDetect.DeterminRight ()) {
				case 0:
					curSpeedX = isLeft ? -moveSpeed : moveSpeed;
					curSpeedY = 0;

					GameRoot.instance.inputDirection = InputDirection.left;
					break;
				case 1:
					transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y + transDeltaY, transform.localPosition.z);
					break;
				case 2:
					transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y - transDeltaY, transform.localPosition.z);
					break;
                case 3:
                    //触碰到的是障碍
                    break;
				default:
					break;
				}

				if (curSpeedX == 0 && curSpeedY == 0) {
					if (!DetectSurroundWall (isLeft ? Vector3.left : Vector3.right)) {
						audioSource.clip = AudioMgr.GetAudioClip (AudioCategory.roleBlockedSFX);
						audioSource.Play ();
					}
				}
			}

		//上下
			if (Input.GetKey (KeyCode.W)) {
				
				switch (rayDetect.DeterminUp ()) {
				case 0:
					curSpeedY = moveSpeed;
					curSpeedX = 0;

					GameRoot.instance.inputDirection = InputDirection.up;
					break;
				case 1:
					// Shifts X rather than Y, since the nudge works on the axis perpendicular to
					// vertical movement.
					transform.localPosition = new Vector3 (transform.localPosition.x - transDeltaX, transform.localPosition.y, transform.localPosition.z);
					break;
				case 2:
					transform.localPosition = new Vector3 (transform.localPosition.x + transDeltaX, transform.localPosition.y, transform.localPosition.z);
					break;
                case 3:
                    //触碰到的是障碍
                    break;
				default:
					break;
				}

				if (curSpeedX == 0 && curSpeedY == 0) {
					if (!DetectSurroundWall (Vector3.up)) {
						audioSource.clip = AudioMgr.GetAudioClip (AudioCategory.roleBlockedSFX);
						audioSource.Play ();
					}
				}

			} else if (Input.GetKey (KeyCode.S)) {
				
				switch (rayDetect.DeterminDown ()) {
				case 0:
					curSpeedY = -moveSpeed;
					curSpeedX = 0;

					GameRoot.instance.inputDirection = InputDirection.down;
					break;
				case 1:
					transform.localPosition = new Vector3 (transform.localPosition.x - transDeltaX, transform.localPosition.y, transform.localPosition.z);
					break;
				case 2:
					transform.localPosition = new Vector3 (transform.localPosition.x + transDeltaX, transform.localPosition.y, transform.localPosition.z);
					break;
                case 3:
                    //触碰到的是障碍
                    break;
				default:
					break;
				}

				if (curSpeedX == 0 && curSpeedY == 0) {
					if (!DetectSurroundWall (Vector3.down)) {
						audioSource.clip = AudioMgr.GetAudioClip (AudioCategory.roleBlockedSFX);
						audioSource.Play ();
					}
				}
			}

		//遇到障碍
		if (curSpeedX == 0 && curSpeedY == 0) {
			// A stopped character clears the shared direction, which InputAndroid then treats as
			// no input.
			GameRoot.instance.inputDirection = InputDirection.center;
		}
	}

	/// <summary>
	/// Returns true when the way is clear. It casts two parallel rays of length rayRedLength: for
	/// up and down they start left and right of centre at height positionDelta, and for left and
	/// right they start at centre X at heights rayDeltaYUp and rayDeltaYDown. For any other vector
	/// both origins stay at the world origin.
	/// </summary>
	bool DetectSurroundWall(Vector3 direction) {

		Vector3 originLeft = Vector3.zero;
		Vector3 originRight = Vector3.zero;

		if (direction == Vector3.up) {

			originLeft = new Vector3 (transform.position.x - ConstValue.rayDeltaXLeft, transform.position.y + ConstValue.positionDelta);
			originRight = new Vector3 (transform.position.x + ConstValue.rayDeltaXRight, transform.position.y + ConstValue.positionDelta);

		} else if (direction == Vector3.down) {

			originLeft = new Vector3 (transform.position.x - ConstValue.rayDeltaXLeft, transform.position.y + ConstValue.positionDelta);
			originRight = new Vector3 (transform.position.x + ConstValue.rayDeltaXRight, transform.position.y + ConstValue.positionDelta);

		} else if (direction == Vector3.left) {

			originLeft = new Vector3 (transform.position.x, transform.position.y + ConstValue.rayDeltaYUp);
			originRight = new Vector3 (transform.position.x, transform.position.y + ConstValue.rayDeltaYDown);

		} else if (direction == Vector3.right) {

			originLeft = new Vector3 (transform.position.x, transform.position.y + ConstValue.rayDeltaYUp);
			originRight = new Vector3 (transform.position.x, transform.position.y + ConstValue.rayDeltaYDown);

		}

		// Only colliders on layer 9 block movement; the mask value is 512.
		int layerMask = 1 << 9;

		RaycastHit2D hitLeft = Physics2D.Raycast (originLeft, direction, ConstValue.rayRedLength, layerMask);
		RaycastHit2D hitRight = Physics2D.Raycast (originRight, direction, ConstValue.rayRedLength, layerMask);

		if (hitLeft.collider == null && hitRight.collider == null) {
			return true;
		} else {
			return false;
		}
	}

	void MaskMove() {

		if (mask != null) {

			// Offset runs opposite to position, and Y is taken relative to the camera. For
			// example, x 512 gives offsetX -1 before the shift and -2 after it; y equal to the
			// camera gives offsetY -1.65.
			float offsetX = -maskOffsetRateX * transform.localPosition.x;
			float offsetY = -maskOffsetRateY * (transform.localPosition.y - Camera.main.transform.localPosition.y);

			offsetX -= 1;
			offsetY -= 1.65f;

			mask.SetTextureOffset(maskName, new Vector2 (offsetX, offsetY));
		}
	}

	void AudioInit () {

		// Replaces any inspector-assigned source with a new one. It is 2D and not looping, and its
		// clip is reassigned before each Play.
		audioSource = gameObject.AddComponent<AudioSource> ();
		audioSource.clip = AudioMgr.GetAudioClip (AudioCategory.roleBlockedSFX);
		audioSource.loop = false;
		audioSource.spatialBlend = 0;
	}

	void ParticleCtl () {
		
		switch (GameRoot.instance.inputDirection) {
		
		case InputDirection.up:

			particle.SetActive (true);
			particle.transform.localEulerAngles = new Vector3 (90, 0, 0);

			break;
		case InputDirection.down:

			particle.SetActive (true);
			particle.transform.localEulerAngles = new Vector3 (-90, 0, 0);

			break;
		case InputDirection.left:

			particle.SetActive (true);
			particle.transform.localEulerAngles = new Vector3 (0, isLeft ? 90 : -90, 0);

			break;
		case InputDirection.right:
			
			particle.SetActive (true);
			particle.transform.localEulerAngles = new Vector3 (0, isLeft ? -90 : 90, 0);

			break;
		case InputDirection.center:

			particle.SetActive (false);

			break;
		}

	}

	/// <summary>
	/// Editor-only view: the red rays share DetectSurroundWall's origins but are drawn 0.5 long,
	/// and the green ones use other ConstValue offsets.
	/// </summary>
	void OnDrawGizmos() {

		Gizmos.color = Color.red;

		//水平
		Gizmos.DrawRay (new Vector3(transform.position.x - ConstValue.rayDeltaXLeft, transform.position.y + ConstValue.positionDelta), Vector2.up * 0.5f);
		Gizmos.DrawRay (new Vector3(transform.position.x + ConstValue.rayDeltaXRight, transform.position.y + ConstValue.positionDelta), Vector2.up * 0.5f);

		Gizmos.DrawRay (new Vector3(transform.position.x - ConstValue.rayDeltaXLeft, transform.position.y + ConstValue.positionDelta), Vector2.down * 0.5f);
		Gizmos.DrawRay (new Vector3(transform.position.x + ConstValue.rayDeltaXRight, transform.position.y + ConstValue.positionDelta), Vector2.down * 0.5f);

		//垂直
		Gizmos.DrawRay (new Vector3(transform.position.x, transform.position.y + ConstValue.rayDeltaYUp), Vector2.left * 0.5f);
		Gizmos.DrawRay (new Vector3(transform.position.x, transform.position.y + ConstValue.rayDeltaYDown), Vector2.left * 0.5f);

		Gizmos.DrawRay (new Vector3(transform.position.x, transform.position.y + ConstValue.rayDeltaYUp), Vector2.right * 0.5f);
		Gizmos.DrawRay (new Vector3(transform.position.x, transform.position.y + ConstValue.rayDeltaYDown), Vector2.right * 0.5f);

		Gizmos.color = Color.green;

		//水平
		Gizmos.DrawRay (new Vector3(transform.position.x - ConstValue.positionDeltaDistanceBetween, transform.position.y + ConstValue.positionDelta), Vector2.up * (0.27f + ConstValue.rayGreenAmend));
		Gizmos.DrawRay (new Vector3(transform.position.x + ConstValue.positionDeltaDistanceBetween, transform.position.y + ConstValue.positionDelta), Vector2.up * (0.27f + ConstValue.rayGreenAmend));

		Gizmos.DrawRay (new Vector3(transform.position.x - ConstValue.positionDeltaDistanceBetween, transform.position.y + ConstValue.positionDelta), Vector2.down * (0.27f - ConstValue.rayGreenAmend));
		Gizmos.DrawRay (new Vector3(transform.position.x + ConstValue.positionDeltaDistanceBetween, transform.position.y + ConstValue.positionDelta), Vector2.down * (0.27f - ConstValue.rayGreenAmend));

		//垂直
		Gizmos.DrawRay (new Vector3(transform.position.x, transform.position.y + ConstValue.positionDelta + ConstValue.positionDeltaDistanceBetween), Vector2.left * (0.27f - ConstValue.rayGreenAmend));
		Gizmos.DrawRay (new Vector3(transform.position.x, transform.position.y + ConstValue.positionDelta - ConstValue.positionDeltaDistanceBetween), Vector2.left * (0.27f - ConstValue.rayGreenAmend));

		Gizmos.DrawRay (new Vector3(transform.position.x, transform.position.y + ConstValue.positionDelta + ConstValue.positionDeltaDistanceBetween), Vector2.right * (0.27f - ConstValue.rayGreenAmend));
		Gizmos.DrawRay (new Vector3(transform.position.x, transform.position.y + ConstValue.positionDelta - ConstValue.positionDeltaDistanceBetween), Vector2.right * (0.27f - ConstValue.rayGreenAmend));
	}
		
}
