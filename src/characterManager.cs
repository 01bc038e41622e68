using UnityEngine;
using UnityEngine.UI;

public class characterManager : MonoBehaviour
{
	//caixa de diálogo é o meu singleton que gerencia a parte de dialogo na cena
	private dialogos caixaDeDialogo;
    //string com o nome das imagens dos personagens
	private string [] listaPersonagens;

    /** 
    troca os personagens na hora de exibição dos dialogos
    @param indice - indice do personagem no arranjo de imagens; esse indice infelizmente 
        corresponde a cena atual (isso é meio gambiarra), mas foi a forma mais fácil de manter o 
        controle dos sprites dos persnagens em cada cena
    **/
	public void trocaPersonagem(int indice){
		// The index is the scene number; slot 0 is never filled, so passing 0 would load a null
		// sprite.
		Debug.Log("troca personagem");
		string nomeArq = listaPersonagens[indice];
		Debug.Log("NOME IMG: " + nomeArq);
		//teoricamente get componente de textura não funcionaria aqui, mas funcionou!
		Sprite sprite =Resources.Load(nomeArq, typeof(Sprite)) as Sprite;
		GetComponent<SpriteRenderer>().sprite = sprite;

	}

    /*
        função que vira o personagem, somente para a cena onde o pato aparece
        por padrão todos os sprites que criamos estão voltados para esquerda
        função simplismente trabalha o valor de flipX do sprite renderer, o personagem vira baseado
        na cena onde o script personagem está sendo utilizado
    */
	public void viraPersonagem(){
		// Only sets flipX to true and never clears it, so the character stays turned for the rest
		// of the scene.
		GetComponent<SpriteRenderer>().flipX = true;
	}
    /*
            função para mecher na altura do personagem conforme a cena muda;
            confesso que da forma que está feito o código fica um pouco feio, o ideal seria mexer
            direto na animation como já está feito com a lira, mas nós teriamos que fazer uma animation
            para cada personagem, e criar um código de animação em que o personagem fica se mecendo como 
            se estivessem cantando

            @param whatMexe - valor 1 o personagem vai subir, valor -1, vai descer
    */
	public void mexeAlturaPersonagem(int whatMexe){
		// Only 1 and -1 move the character, by one world unit; any other value, including the
		// default 0, leaves it in place.
		if(whatMexe == 1){
			transform.position = new Vector2(transform.position.x, transform.position.y+1);
		}else if(whatMexe == -1){
			transform.position = new Vector2(transform.position.x, transform.position.y-1);
		}
	}

	// Awake runs before any Start, so the list is filled before dialogos uses it
    void Awake()
    {
		Debug.Log("inicializa  manager");
    	caixaDeDialogo = FindObjectOfType<dialogos>();

    	// Sized numFases + 2 so that index 4 (pato) fits alongside scenes 1 to 3; with numFases 4
    	// that gives 6 slots.
    	int numPersonagens = caixaDeDialogo.getNumFases() +2;
    	Debug.Log("quantidade personagens " + numPersonagens);

    	listaPersonagens = new string[numPersonagens];

    	// Filled in Awake, before dialogos calls trocaPersonagem from its own Start, whichever object
    	// starts first.
    	listaPersonagens[1] = "clow";
    	listaPersonagens[2] = "tofurkey";
    	listaPersonagens[3] = "chouetty";
    	listaPersonagens[4] = "pato";
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
