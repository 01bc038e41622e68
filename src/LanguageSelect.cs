using UnityEngine;

public class LanguageSelect : MonoBehaviour

{
    
    //o inteiro lang vale 1 para ingles, 2 para frances e qualquer outro valor para portugues, procurar no código ocorrencia
    public int lang;

    public void selectLang(){
    	// 1 means English, 2 French, anything else Portuguese in dialogos.
    	PlayerPrefs.SetInt("lang",lang);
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
