/*
 * Runs the singing minigame: it spawns the song wave, and while the guide pointer rides it, it
 * adds to errorRate by how far the held mouse is from the pointer. After singing has started, the
 * first frame the pointer has no wave hides the minigame UI and spawns one SongRange at the
 * player, carrying errorRate and songDifficulty. Birds then use these to decide whether they like
 * the song, and EndStage reads errorRate as its penalty.
 */
using UnityEngine;

public class MiniGame : MonoBehaviour
{
    public float errorRate = 0;
    public GuidePointer guide;
    public GameObject song;
    public GameObject songRange;

    public Vector3 songOffset;
    public Player player;
    private bool started;
    private bool sung;
    public GameObject background;
    public GameObject lyreHead;
    public GameObject silenceIndicator;

    private AudioSource audioSource;
    
    public float songDifficulty;

    ParticleSystem.EmissionModule em;

    public bool silent = true;

    void Awake()
    {
        player = FindObjectOfType<Player>();
        audioSource = GetComponent<AudioSource>();

    }
    // Start is called before the first frame update
    void Start()
    {
        Instantiate(song, transform.position + songOffset, Quaternion.identity);
        silent = true;

        em = guide.particles.emission;
        em.rateOverTimeMultiplier = 0;

        silenceIndicator = transform.Find("Silence").gameObject;
        // Detached so it stays put while this object moves; its height marks the silent line.
        silenceIndicator.transform.parent = null;

        
        
    }

    // Update is called once per frame
    void Update()
    {

        if(guide.singing)
        {
            if(!audioSource.isPlaying)
                audioSource.Play();

            started = true;
            Vector3 guidePosition = guide.transform.position;

            // Within 0.125 of that height the stretch is silence and adds no error.
            if(Mathf.Abs(guidePosition.y - silenceIndicator.transform.position.y)>.125)
            {
                silent = false;
            }
            else
            {
                silent = true;

                em.rateOverTimeMultiplier = 0;
            }
            
            if(!silent)
            {
                if(Input.GetMouseButton(0))
                {
                    Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    // Error is the squared vertical gap scaled by time: a 0.5 gap for 0.1 s adds
                    // 0.25*0.1*10 = 0.25.
                    float newErrorRate = Mathf.Pow(Mathf.Abs(mousePos.y - guide.transform.position.y), 2)*Time.deltaTime*10;
                    errorRate += newErrorRate;

                    // Particles thin as error grows and reach 0 once newErrorRate hits 0.5.
                    em.rateOverTimeMultiplier = 25 -(newErrorRate*50);
                    Debug.Log(em.rateOverTimeMultiplier);
                }
                else
                {
                    // Not holding the mouse during a sounded stretch costs 10 per second.
                    errorRate += 10*Time.deltaTime;
                    em.rateOverTimeMultiplier = 0;
                    
                }
            }
        }
        else
        {
            silent = true;
            // started and sung make the hand-off to the birds happen once, and only after singing
            // began.
            if(started && !sung)
            {
                if(background!=null)
                {
                    background.SetActive(false);
                    lyreHead.SetActive(false);
                    silenceIndicator.SetActive(false);
                }
                GameObject songWave = Instantiate(songRange, player.transform.position, Quaternion.identity);

                songWave.GetComponent<SongRange>().songErrorRate = errorRate;
                songWave.GetComponent<SongRange>().difficulty = songDifficulty;
                sung = true;
                

            }
        }
    }
}
