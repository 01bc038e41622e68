using UnityEngine;

public class SingButton : MonoBehaviour {

    public GameObject minigame;
    public GameObject background;
    public GameObject lyreHead;

    public void playMinigame() {

        var cam = Camera.main;
        // The instance is spawned under the camera to pick up its position, then moved to z = 0.
        GameObject miniGameObject = Instantiate(minigame, cam.transform);
        miniGameObject.transform.position = new Vector3(miniGameObject.transform.position.x, miniGameObject.transform.position.y, 0);
        miniGameObject.GetComponent<MiniGame>().background = background;
        miniGameObject.GetComponent<MiniGame>().lyreHead = lyreHead;

        //tirar da camera e colocar lyrenoroot
        miniGameObject.transform.parent = null;

        background.SetActive(true);

        lyreHead.SetActive(true);
        // Detached so it no longer follows its parent.
        lyreHead.transform.parent = null;

        this.gameObject.SetActive(false);
    }

    // Start is called before the first frame update
    void Start(){
        
    }

    // Update is called once per frame
    void Update(){
        
    }
}
