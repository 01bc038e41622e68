using UnityEngine;

public class Branch : MonoBehaviour
{
    Camera cam;
    Player player;

    public Vector2 offset;

    // Start is called before the first frame update
    void Start()
    {
        cam = Camera.main;
        player = FindObjectOfType<Player>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            Vector2 point = cam.ScreenToWorldPoint(Input.mousePosition);
            // Clicks are tested per branch with its own collider, so overlapping branches all set
            // the destination and the last one updated wins.
            if(GetComponent<BoxCollider2D>().OverlapPoint(point))
            {
                player.destination = transform.position+ (Vector3) offset;
                
            }
        }
    }
}
