/*
 * End-of-stage button; EndStage lowers numFase after a failing score, so abrirFase reopens the
 * stage just played.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotaoNext : MonoBehaviour
{

    public int numFase;

    public void menuFases(){
        UnityEngine.SceneManagement.SceneManager.LoadScene("menufase");
    }

    public void abrirFase(){
        string auxFase = "dialogos_"+numFase;
        UnityEngine.SceneManagement.SceneManager.LoadScene(auxFase);
    }
    private void Start() {
        


    }

    private void Update() {
    }
}
