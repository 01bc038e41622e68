/*
 * Turns the lyre's head toward the guide pointer each frame and opens its mouth while MiniGame
 * reports sound.
 */
using UnityEngine;

public class LyreHead : MonoBehaviour
{
    GameObject target;
    MiniGame miniGame;
    // Start is called before the first frame update
    void Start()
    {
        target = FindObjectOfType<GuidePointer>().gameObject;
        miniGame = target.GetComponent<MiniGame>();
        GetComponent<Animator>().SetBool("mouthClosed", true);
    }

    // Update is called once per frame
    void Update()
    {
        transform.right = target.transform.position - transform.position;
        // Pointing the right axis at the target, then keeping only the z angle, holds the head in
        // the 2D plane.
        transform.rotation = Quaternion.Euler(0,0,transform.rotation.eulerAngles.z);


        if(miniGame.silent)
            GetComponent<Animator>().SetBool("mouthClosed", true);
        else
            GetComponent<Animator>().SetBool("mouthClosed", false);


        
        
    }
}
