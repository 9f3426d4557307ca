/*
 * Runs a power-up flower. When the player touches it, it plays its dead animation and a sound,
 * grows a child DynamicLight fan first outward and then wider, and after a delay tells each listed
 * PowerUpFlowerWall to run CubeMiss, one at a time. Every frame CheckState reads the current game
 * state from GameRoot. It keeps the fan closed in the logo, menu, pause and over states, and on a
 * state change it restores the fan size saved when growth finished. The hasEffect flag lets the
 * touch fire only once, until Revert clears it along with the saved size; Revert runs on each
 * enable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PowerUpFlowerLight : CubeCpnt
{
    /// <summary>
    /// Pause in seconds that ControlCubeMiss waits after each CubeMiss call, including after the
    /// last one.
    /// </summary>
    [SerializeField, Range(0, 1)]
    public float CubeMissDeltaTime;             //calc delta time for all cube miss
    public float CubeMissStartTime;             //calc time shoe get this prop
    [SerializeField, Range(0, 3)]
    public float fanLength;                     //dlight colider length
    [SerializeField, Range(0, 180)]
    public float fanAngle;                      //dlight colider angle
    /// <summary>
    /// Scales both growth steps in ControlFan: each frame the radius grows by 0.1 times timeFactor
    /// and the angle by timeFactor degrees.
    /// </summary>
    public float timeFactor;                    //dlight coilder increas time


    private DynamicLight dLight;                //utilize dLight to calc its fan length and angle
    private bool hasEffect = false;             //if has start collide action?
    private SkeletonAnimation skAnim;
    /// <summary>
    /// Fan size captured when ControlFan finishes; both zero means no completed effect, and
    /// CheckState then closes the fan instead of restoring it.
    /// </summary>
    private float changeLightRadius;            //after attract set and change relevant data
    private float changeRangeAngle;
    /// <summary>
    /// Compared by reference with the current state object, so a new instance of the same state
    /// type also counts as a change.
    /// </summary>
    private GameState lastState;
    [HideInInspector]
    public List<PowerUpFlowerWall> specialCube = new List<PowerUpFlowerWall>();
    private AudioSource audioSource;

    private void Awake()
    {
        dLight = GetComponentInChildren<DynamicLight>();
        skAnim = GetComponentInChildren<SkeletonAnimation>();
    }

    void Start()
    { 
        //Avoid to be checked by shouldRenderCollision,Effect Node requirement
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -1);
        //DynamicLight Effcet
        if (skAnim.state != null)
        {
            // Set the Animation on Track 0.
            skAnim.state.SetAnimation(0, "idle", true);
        }

        AudioInit();
    }

    // Revert when regameing or restart 
    void OnEnable()
    {
        // Revert uses dLight and skAnim, which Awake has already cached because Unity calls Awake
        // before OnEnable.
        Revert();
    }

    void Update()
    {
        CheckState();
    }

    //attract cube pos ref
    void CheckState()
    {
        GameState state = GameRoot.instance.curState;
        if (state == null)
            return;

        // These four states zero the fan every frame, so the light stays closed there even while
        // ControlFan is still growing it; RunningState leaves the fan at whatever size it has.
        if (state.GetType() == typeof(LogoState))
        {
            dLight.lightRadius = 0;
            dLight.RangeAngle = 0;

        }
        else if (state.GetType() == typeof(MenuState))
        {
            dLight.lightRadius = 0;
            dLight.RangeAngle = 0;


        }
        else if (state.GetType() == typeof(RunningState))
        {
        }
        else if (state.GetType() == typeof(PauseState))
        {
            dLight.lightRadius = 0;
            dLight.RangeAngle = 0;
        }
        else if (state.GetType() == typeof(OverState))
        {
            dLight.lightRadius = 0;
            dLight.RangeAngle = 0;
        }

        if (lastState == null)
            lastState = state;

        // On a transition the saved size is put back, but the branch above zeroes it again on the
        // next frame in any of the four closing states, so in practice the restored size only
        // lasts in RunningState.
        if (lastState != state)
        {
            lastState = state;
            if (changeRangeAngle != 0 || changeLightRadius != 0)
            {
                dLight.lightRadius = changeLightRadius;
                dLight.RangeAngle = changeRangeAngle;
            }
            else
            {
                dLight.lightRadius = 0;
                dLight.RangeAngle = 0;
            }
        }
    }

    void AudioInit()
    {
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.clip = AudioMgr.GetAudioClip(AudioCategory.powerFlowerSFX);
        // A spatialBlend of 0 makes the sound fully 2D, so its volume does not depend on the
        // flower's distance from the listener.
        audioSource.spatialBlend = 0;
        audioSource.loop = false;
        audioSource.playOnAwake = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.gameObject.tag)
        {
            case "Player":
                // Makes lingering or repeated contact with the player start the coroutines and the
                // sound only once per enable cycle.
                if (!hasEffect)
                {
                    //calc currect collide has been done here
                    hasEffect = true;
                    //restore cube miss
                    StartCoroutine(ControlCubeMiss());
                    //cal dlight prop
                    StartCoroutine(ControlFan());
                    //set audio
                    audioSource.Play();
                }
                break;
        }
    }

    IEnumerator ControlCubeMiss()
    {
        yield return new WaitForSeconds(CubeMissStartTime);
        int count = 0;
        if (GameRoot.instance.platform == PlatForm.windows)
        {
            Debug.Log("count" + specialCube.Count);
        }
        // Count is read again on every pass, so walls added or removed during the walk change how
        // many are processed; an empty list skips the loop. Example: with three walls and
        // CubeMissDeltaTime 0.5, CubeMiss runs at CubeMissStartTime, then 0.5 s later and 1 s
        // later.
        while (count < specialCube.Count && specialCube.Count > 0)
        {
            specialCube[count].CubeMiss();
            count++;
            yield return new WaitForSeconds(CubeMissDeltaTime);
        }

    }

    //The Effect of PowerFlower
    IEnumerator ControlFan()
    {
        skAnim.state.SetAnimation(0, "dead", false);
        // The radius grows first, and only then the angle. Example: timeFactor 1 and fanLength 3
        // add 0.1 per frame, reaching 3 in about 30 frames; a fanAngle of 180 then takes 180
        // frames at 1 degree each. The loops end only if timeFactor is positive, and the last step
        // may overshoot the target.
        while (dLight.lightRadius < fanLength)
        {
            dLight.lightRadius += 0.01f * timeFactor * 10;
            yield return new WaitForEndOfFrame();
        }
        while (dLight.RangeAngle < fanAngle)
        {
            dLight.RangeAngle += 10 * timeFactor / 10;
            yield return new WaitForEndOfFrame();
        }
        skAnim.state.SetAnimation(0, "idle", true);
        // Saved only after both loops finish, so CheckState can reopen the fan to this size after
        // a state change.
        changeLightRadius = dLight.lightRadius;
        changeRangeAngle = dLight.RangeAngle;

    }

    public void Revert()
    {
        dLight.lightRadius = 0;
        dLight.RangeAngle = 0;
        if (skAnim.state != null)
        {
            skAnim.state.SetAnimation(0, "idle", true);
        }
        hasEffect = false;
        changeLightRadius = 0;
        changeRangeAngle = 0;
    }
}
