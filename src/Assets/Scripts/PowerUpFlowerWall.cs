/*
 * A wall block that can be removed in play: CubeMiss turns its collider into a trigger, plays a
 * sound and shrinks the wall each frame until it is hidden and deactivated. Revert undoes every
 * one of those steps.
 */
using UnityEngine;
using System.Collections;

public class PowerUpFlowerWall : CubeCpnt
{
    [SerializeField, Range(0, 0.1f)]
    public float reduceSpeed;                   //wall reduce speed when player come across
    private BoxCollider2D bc2D;
    private Animation anim;

    private AudioSource audioSource;

    private void Awake()
    {
        bc2D = this.GetComponent<BoxCollider2D>();
        anim = GetComponent<Animation>();
    }

    // Use this for initialization
    void Start () {
        AudioInit();
    }
	
	// Update is called once per frame
	void Update () {
        GetComponent<SpriteRenderer>().color = GameRoot.instance.wallColor;
	}

    public void CubeMiss()
    {
        anim.enabled = false;
        // Without a BoxCollider2D the animation still stops, but the wall stays at full size.
        if (bc2D == null)
            return;
        bc2D.isTrigger = true;
        audioSource.Play();
        StartCoroutine(ReduceCube());
    }

    IEnumerator ReduceCube()
    {
        // The starting scale is held fixed, so every step subtracts the same amount and the shrink
        // is linear.
        Vector3 delta = transform.localScale;
        while(transform.localScale.x>0 && transform.localScale.y>0)
        {
            transform.localScale -= delta * reduceSpeed;
            yield return new WaitForEndOfFrame();
        }
        yield return null;
        // Scale is reset to 95 before hiding, so Revert and later shrinks start from full size.
        transform.localScale = Vector3.one * 95f;
        transform.GetComponent<SpriteRenderer>().enabled = false;
        this.gameObject.SetActive(false);
    }

    public void Revert()
    {
        this.gameObject.SetActive(true);
        bc2D.isTrigger = false;
        GetComponent<RectTransform>().localScale = Vector3.one * 95f;
        anim.enabled = true;
        transform.GetComponent<SpriteRenderer>().enabled = true;

    }

    void OnEnable()
    {
        ChangeColorInstantly();
    }

    // Call when ChangeColor interrupt action 
    public void ChangeColor()
    {
    }


    public void ChangeColorInstantly()
    {
    }

    void AudioInit()
    {
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.clip = AudioMgr.GetAudioClip(AudioCategory.powerFlowerWallSFX);
        // A spatialBlend of 0 makes the sound 2D, so its volume ignores position.
        audioSource.spatialBlend = 0;
        audioSource.loop = false;
        audioSource.playOnAwake = false;
    }
}
