using UnityEngine;

//esse script é só para o uso dos designers!
//esse script não tem utilidade nenhuma no desenvolvimento do jogo, 
//é só para podermos trocar entre as fases enquanto jogamos o demo
//por isso não precisa ser documentado!
public class DeletePrefs : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// Wipes every PlayerPrefs key, so language choice, unlocked stages and star scores all reset
    /// together.
    /// </summary>
    public void deletePrefs(){
    	PlayerPrefs.DeleteAll();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
