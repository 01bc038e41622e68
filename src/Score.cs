using UnityEngine;
using UnityEngine.UI;
public class Score : MonoBehaviour
{
    // 10 questões se a imagem for de uma estrela 
    private static int umaEstrela = 10;
    //20 de duas
    private static int duasEstrela = 20;
    //30 de três;
    private static int tresEstrela =30;

    //o valor do score é gravado pelo EndStage quando o player completa a fase
    public void colocaScore(int numFase){
    	//EU FIZ GAMBIRANRA: 0 estrelas , 1 estrela, 2estrelas, 3estrelas
    	int score = PlayerPrefs.GetInt("scorefase"+numFase);
    	Sprite sprite =Resources.Load("0stars", typeof(Sprite)) as Sprite;
    	Debug.Log(score);
    	// Checks run in rising order and each overrides the previous one, so the highest threshold
    	// reached sets the sprite; an unset key reads 0, which shows zero stars.
    	if(score >= umaEstrela){
    		sprite =Resources.Load("1stars", typeof(Sprite)) as Sprite;
    	}
    	if(score >= duasEstrela){
    		sprite =Resources.Load("2stars", typeof(Sprite)) as Sprite;
    	}
    	if(score >= tresEstrela){
    		sprite =Resources.Load("3stars", typeof(Sprite)) as Sprite;
    	}
    	GetComponent<Image>().sprite = sprite;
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
