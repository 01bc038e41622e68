/*
 * Stage-select button: it shows itself unlocked, with its star sprite, when PlayerPrefs marks
 * fase_N as 1, and clicking it opens that stage's dialogue scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Botao : MonoBehaviour
{

    public int numFase;

    public void menuFases(){
        UnityEngine.SceneManagement.SceneManager.LoadScene("menufase");
        // A numFase of -1 also requests the credits scene.
        if(numFase ==-1){
            UnityEngine.SceneManagement.SceneManager.LoadScene("creditos");
        }
    }

    public void abrirFase(){
        string auxFase = "dialogos_"+numFase;
        UnityEngine.SceneManagement.SceneManager.LoadScene(auxFase);
    }
    private void Start() {
        // Stage 1 is unlocked on every start.
        PlayerPrefs.SetInt("fase_1",1);
        string auxFaseStr = "fase_"+numFase;
        // A missing key reads as 0, so locked stages keep their default look.
        int faseDesbloqueada = PlayerPrefs.GetInt(auxFaseStr);
        if(faseDesbloqueada == 1){
             Sprite sprite =Resources.Load(auxFaseStr, typeof(Sprite)) as Sprite;
             GetComponent<Image>().sprite = sprite;
             GetComponent<Button>().interactable = true;
             GetComponentInChildren<Score>().colocaScore(numFase);
        }
    }

    private void Update() {
    }
}
