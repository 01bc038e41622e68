/*
 * Models a listening bird: the first song that reaches it decides, once, whether the bird likes
 * it, and a liked song is copied onto the bird so it spreads further.
 */
using UnityEngine;

public class Birb : MonoBehaviour
{
    public bool songListened;
    public bool liked;

    public float picky = 1f;
    public float loud = 1f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void ListenToSong(SongRange song)
    {
        // Only the first call counts, so each bird is scored once.
        if(songListened)
            return;

        Debug.Log("Birb is listening");
        songListened = true;

        float random = Random.Range(0, song.songErrorRate);
        Debug.Log("e: "+song.songErrorRate);
        Debug.Log("s: "+random);

        // Lower error makes a like likelier: with errorRate 50, picky 1 and difficulty 10, about
        // one draw in five passes.
        if(random < picky*song.difficulty)
        {
            liked = true;
            GameObject sung = Instantiate(song.gameObject, transform.position, Quaternion.identity);
            // loud scales the copy's reach.
            sung.GetComponent<SongRange>().maxRadius *= loud;



            Debug.Log("Birb sung");
            GetComponent<SpriteRenderer>().color = Color.blue;
        }
        else
        {
            Debug.Log("Birb didn't like it");
            GetComponent<SpriteRenderer>().color = Color.red;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
