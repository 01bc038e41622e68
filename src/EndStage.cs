using UnityEngine;
using UnityEngine.UI;

public class EndStage : MonoBehaviour
{
    public Text birdsReachedLabel;
    private int birdsReached=0;

    public Text birdsSangBackLabel;
    private int birdsSangBack=0;

    public Text errorPenaltyLabel;
    private float errorPenalty=0;

    public Text totalScoreLabel;
    public float totalScore=0;

    public int oneStar;
    public int twoStar;
    public int threeStar;

    public float minScore;

    public void CalculateScore()
    {
        Birb [] birbs = FindObjectsOfType<Birb> ();

        foreach (Birb bird in birbs)
        {
            if(bird.songListened)
                birdsReached ++;
            if(bird.liked)
                birdsSangBack ++;
        }
        MiniGame miniGame = FindObjectOfType<MiniGame>();
        errorPenalty = miniGame.errorRate;
        
        // Example: 3 reached, 2 answered, error 120 gives 1500 + 2000 - 120 = 3380.
        totalScore = (birdsReached *500) + (birdsSangBack * 1000) - errorPenalty;

        // Labels are appended to, so calling this twice repeats the values.
        birdsReachedLabel.text += " "+ birdsReached;
        birdsSangBackLabel.text += " "+ birdsSangBack;
        errorPenaltyLabel.text += " "+ errorPenalty;
        totalScoreLabel.text += " "+ totalScore;

        // Without a NextStage button the stage's number is unknown, so nothing is stored.
        if(GameObject.Find("NextStage")==null) return;

        if(totalScore>=minScore)
        {
            // After a pass numFase is unchanged, so this unlocks the following stage.
            PlayerPrefs.SetInt("fase_"+(GameObject.Find("NextStage").GetComponent<BotaoNext>().numFase),1);
        }
        if(totalScore>=threeStar){
            // Stored as 31, 21, 11 or 1 so Score's thresholds of 30, 20 and 10 map them to 3, 2, 1
            // or 0 stars. numFase is lowered only below, so numFase - 1 is the stage just played.
            PlayerPrefs.SetInt("scorefase"+(GameObject.Find("NextStage").GetComponent<BotaoNext>().numFase -1),31);
        }else if(totalScore>=twoStar){
            PlayerPrefs.SetInt("scorefase"+(GameObject.Find("NextStage").GetComponent<BotaoNext>().numFase -1),21);

        }else if(totalScore>=oneStar){
            PlayerPrefs.SetInt("scorefase"+(GameObject.Find("NextStage").GetComponent<BotaoNext>().numFase -1),11);

        }else{

            PlayerPrefs.SetInt("scorefase"+(GameObject.Find("NextStage").GetComponent<BotaoNext>().numFase -1),1);
        }

        if(totalScore<minScore)
        {
            // Points the button back to the current stage (numFase - 1) so it retries instead of
            // advancing.
            GameObject.Find("NextStage").GetComponent<BotaoNext>().numFase--;
            GameObject.Find("NextStage").GetComponentInChildren<Text>().text = "Try Again";
            
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
