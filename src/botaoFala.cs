using UnityEngine;
using UnityEngine.UI;

public class botaoFala : MonoBehaviour
{
	private dialogos caixaDeDialogo;

    // função qie chama a próxima fala que vai ser printada na caixa de diálogo
    //ou começa a próxima fase
    public void chamaProximaFala(){
        /**
        se faltar falas para printar na cena atual, printa a próxima fala,
        caso contrário chama começa a fase!
        */
    	if(caixaDeDialogo.falaAtual < caixaDeDialogo.ultimaFala){
    		// ultimaFala is the first line of the next scene, so this stops before showing it.
    		caixaDeDialogo.exibeFala(caixaDeDialogo.falaAtual);
    	}else{
            GetComponent<AudioSource>().Play();
    		// Scene names follow "fase_" plus cenaAtual, so each dialogue scene must have
    		// cenaAtual set to its stage number.
    		Debug.Log("VAI COMEÇAR A FASE!!!!");
            /*
            novas fases aparecem no formato: fase_1, fase_2, etc, logo para trocarmos
            de cena entre dálogo e fase, concatenamos 'fase_' com o indice da cena atual
            exemplo: suponha que estamos na primeira fase
            levando a troca de cenas a seguinte resposta : fase_1
            */
    		UnityEngine.SceneManagement.SceneManager.LoadScene("fase_"+(caixaDeDialogo.cenaAtual));
    	}

    	
    }
    // Start is called before the first frame update
    void Start()
    {
    	caixaDeDialogo = FindObjectOfType<dialogos>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
