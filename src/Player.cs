using UnityEngine;

public class Player : MonoBehaviour
{
    public Vector2 destination;
    Camera cam;

    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        cam = Camera.main;
        Branch [] branches = FindObjectsOfType<Branch>();
        
        // The start point is positive infinity, so the first branch is always closer. Both sides
        // of the comparison are perch points, the branch position plus its offset.
        Vector2 closest = Vector2.positiveInfinity;
        foreach (Branch branch in branches)
        {
            if(Vector2.Distance(transform.position, (Vector2)branch.transform.position + branch.offset) < 
                Vector2.Distance(transform.position, closest))
            {
                closest = (Vector2)branch.transform.position + branch.offset;
            }
        }
        destination = closest;
    }

    // Update is called once per frame
    void Update()
    {
        // Within 0.02 of the destination the player stands still.
        if(Vector2.Distance(transform.position, destination) > 0.02f)
        {
            MoveTowards(destination);
        }
    }

    void MoveTowards(Vector2 dest)
    {
        Vector2 path = dest - (Vector2) transform.position;
        // The step never goes past the destination, so a fast player lands on it instead of jittering.
        transform.Translate(path.normalized*Mathf.Min(Time.deltaTime*speed, path.magnitude));
    }
}
