/*
 * Grows a circle up to maxRadius over time, notifies every Birb collider inside it while it grows,
 * and ends the stage once every SongRange in the scene has finished. The first Update starts
 * singing, Sing grows the radius until the limit and then stops, and afterwards the end check runs
 * once per range.
 */
using UnityEngine;

public class SongRange : MonoBehaviour{

    public float maxRadius = 3f;
    public float speedOfSound = 3f;
    public float difficulty = 300f;


    private float radius;

    public float songErrorRate;

    private bool singing;

    private bool sung;

    private bool checkStageEnd;

    // Start is called before the first frame update
    void Start(){
        transform.localScale = Vector3.zero;
        sung = false;
    }


    // Update is called once per frame
    void Update(){
        // The scale uses the radius left by the previous frame's Sing, so the visual lags by one
        // frame.
        transform.localScale = new Vector3(radius, radius, radius);

        if(!sung && !singing)
        {
            singing = true;
            Debug.Log("singing");
        }

        if (singing)
        {
            Sing();
        }

        if(sung && !singing && !checkStageEnd)
        {
            checkStageEnd = true;
            bool checkEnd = true;
            SongRange[] songRanges = FindObjectsOfType<SongRange>();

            foreach (SongRange range in songRanges)
            {
                if(!range.sung || range.singing || !checkStageEnd)
                {
                    checkEnd = false;
                }
            }

            if (checkEnd)
            {
                FindObjectOfType<StageManager>().endStage();
                
            }
        }
    }

    public void Sing() //This fuction calls all birds in the range.
    {
        sung = true;
        // With speedOfSound 3 and maxRadius 3 the circle fills in about one second, and the last
        // step can pass maxRadius.
        if(radius < maxRadius)  radius += speedOfSound * Time.deltaTime;   
        else{
            singing = false;
            return;
        }
        
        
        // A Birb that stays inside is notified again on every frame the circle grows.
        Collider2D[] colliders = Physics2D.OverlapCircleAll(transform.position, radius);
        foreach (Collider2D collider in colliders)
        {
            if (collider.GetComponent<Birb>() != null)
            {
                var bird = collider.GetComponent<Birb>();
                bird.ListenToSong(this);
            }
        }
        
    }

    
    void OnDrawGizmos() // Draw in the scene the range
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, radius);
    }
}
