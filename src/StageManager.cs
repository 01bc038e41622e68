using UnityEngine;

public class StageManager : MonoBehaviour
{
    public EndStage endUI;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void endStage()
    {    
        // The UI is activated before its score is calculated.
        endUI.gameObject.SetActive(true);

        endUI.CalculateScore();
        
    } 

    bool BirdsAreSinging()
    {
        return true;
    }

    void Update()
    {
        
    }
}
