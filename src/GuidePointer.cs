/*
 * Snaps this object each frame onto the song wave at its x by raycasting upward from far below on
 * the SongWave layer; singing reports whether a wave was found there.
 */
using UnityEngine;

public class GuidePointer : MonoBehaviour
{
    public LineRenderer target;
    public bool singing;

    public ParticleSystem particles;

    /// <summary>
    /// Awake runs before MiniGame's Start, which reads guide.particles, so the link exists in time.
    /// </summary>
    void Awake()
    {
        particles = GetComponentInChildren<ParticleSystem>();
        GetComponent<MiniGame>().guide = this;
        target = GetComponent<MiniGame>().song.GetComponent<LineRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        Debug.DrawLine(transform.position, Vector3.up*100, Color.black);
        Debug.DrawLine(transform.position, Vector3.down*100, Color.black);

        if(target != null && target.positionCount >= 2)
        {
            
            // Casting up from y -1000 hits the lowest wave collider at this x; the hit keeps the
            // same x, so the pointer only moves vertically.
            RaycastHit2D rayHit = Physics2D.Raycast(new Vector2(transform.position.x, -1000), 
                Vector2.up, float.MaxValue, LayerMask.GetMask("SongWave"));
            if(rayHit.collider != null)
            {
                transform.position = rayHit.point;
                singing = true;
            }
            else
            {
                // MiniGame treats this as the song ending.
                singing = false;
            }
            
        }
    }
}
