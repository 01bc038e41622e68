using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds all lines of every scene in one flat array per language; a scene runs from
/// indiceCenas[cena] up to, but not including, indiceCenas[cena + 1].
/// </summary>
public class dialogos : MonoBehaviour
{
	//de 0 a 100 total das falas da nossa fase
    public static int numFalas = 100;

    //número de cenas dentro da dialogo e logo numero de fases
	public static int numFases =4;

	//variável que informa qual é a fala atual, para subir para próxima fala basta acrescentar +1
	public int falaAtual;

	//variável que informa qual é a ultima fal aatual, essa variável depende da posição
	//da fala
    public int ultimaFala;

    //variável que indica qual é o indice na fala do personagem do personagem
    public int viraPersonagemAtual;

    //variável que indica o indice da fala que o personagem virá para poder mexer a altura do personagem
    public int mexeAlturaPersonagemAtual;

    //pelo fato de eu ter começado a fazer com ingles
    //mudei o nome da variável de portugues para idioma
    //como o botão mudar o idioma veio depois,
    //to com medo de mudar o nome para todos os scripts que usam ela
	private int idioma;
    //cada índice da posição do arranjo corresponde ao número da fala
    //esse arranjo vai receber os textos de acordo com o idioma escolhido pelo usuário
	private string[] textoPortugues = new string[numFalas];
	/// <summary>
	/// All three language arrays share the same indices, so a line must sit at the same position in
	/// each of them; a missing entry shows as empty text.
	/// </summary>
	private string[] textoIngles = new string[numFalas];
	private string[] textoFrances = new string[numFalas];
    //a cada posição desse arranjo tem o indice inicial de uma cena
    //ex: se na posição 3 temos o numero 43, isso siginifica que temos que começar a 
    //exibir o texto na posição 43 dos arranjos de textos
	private int [] indiceCenas = new int[numFases+1];
    //cada posição desse arranjo corresponde a fala que temos que virar o personagem
    //ex: imagina que temos em uma das cenas 2 falas de um personagem, nessas falas temos que virar 
    //o personagem, se essas duas falas estão na posição 2 e 3 dos arranjos de textos, precisamos
    //colocar nesse arranjo de viraPersonagem o valor 2 e 3
	private int [] indiceViraPersonagem = new int[numFases];
    //cada posição do arranjo corresponde no indice da fala que precisamos mecer a altura do personagem,
    //no nosso script da animação da lira, foi mais prático mexer direto na animação, por isso
    //me deixei levar e fiz dessa forma aqui, o ideal seria sempre ser na animação, mas como o indice
    //começa em 0, o jeito do arranjo tbm ficou meio gambiarra!
	private int [] indiceMexeAlturaPersonagem = new int[numFases+1];

    // a variável personagem corresponde ao singleton characterManager, ela gerencia a mudança
    //de personagem entre os diálogos.
    private characterManager personagem;

    //indice da fase atual
    public int cenaAtual;

    //getter para descobrir o número de fases da dialogo, é o mesmo de characterManager
    public int getNumFases(){
        return numFases;
    }

    //exibe o dialogo da fase atual,int cena é o indice da fase atuals
    public void exibeDialogo(int cena){
        // cena must be between 0 and numFases, or indiceCenas goes out of range.
        Debug.Log("exibe dialogo da cena "+cena);
        //descobre onde a fase começa em relação aos arranjos de texto, pegando a cena que temos que exibir
        int falaAtualAux = indiceCenas[cena];
        // Example: for cena 2 falaAtual starts at 11 and ultimaFala becomes 18, so lines 11 to 17
        // are shown.
        falaAtual = falaAtualAux;
        //verifica se a cena atual é a última, se for, seta a ultima fala como o último indice do arranjo de texto
        if(cena == numFases){
            // The last scene runs to the end of the 100-slot arrays rather than to a next scene
            // start.
            ultimaFala = numFalas-1;
        }else{
            //somente no caso de não ser a última cena, pegar na posição da próxima cena, o índice da última fala
            ultimaFala = indiceCenas[cena+1];
        }
        
        
        // Scene 0 keeps whatever sprite is already placed in the scene.
        if(cena > 0){
            // listaPersonagens was filled in the character manager's Awake, which runs before this
            // Start.
            personagem.trocaPersonagem(cena);
            //novamente digo que essa implementação ficou feia
         personagem.mexeAlturaPersonagem(indiceMexeAlturaPersonagem[cena]);
        }
        //me chamo para exibir a fala
        exibeFala(falaAtualAux);
    }
    /*
    exibe a fala da cena na caixa de dialogo 
    @param indiceFala - indice da fala que precisa ser exibido, para sabermos qual
         que é o indice atual, verificar a variável falaAtual;
    */
    public void exibeFala(int indiceFala){
        //esse if não faço sentido, ele foi pensado só que a cena do pato era pra ser
        //totalmente separada da primei, depois a gente decidiu fazer um pato fazendo parte da primeira
        //mas quis deixar esse codigo aqui para caso faça um demo com esse trecho demonstrar, que permitiria
        //personagens totalmente isolados que não tem haver com a linha do jogo e permite uso adicional ao desenvolvido
        if(indiceFala == falaAparecePato){
            // At line 25 the duck sprite (slot 4) replaces the current character and is flipped to
            // face the other way.
            Debug.Log("QUACQUACQUAC");
            GetComponent<AudioSource>().Play();
            personagem.trocaPersonagem(4);
            personagem.viraPersonagem();
        }
        
        // viraPersonagemAtual only moves forward, so the flip indices must be stored in increasing
        // order; after the last stored entry, the remaining zero slots never match a later line.
        if(indiceViraPersonagem[viraPersonagemAtual] == indiceFala){

            personagem.viraPersonagem();
            // Once past the last slot, this read would go out of range if a fourth match occurred.
            viraPersonagemAtual++;
        }
        //exibe o texto da fala, isso pode ser feito mais de uma maneira, eu simplismente utilizei uma ordem de if
        //poderia ser um switch, confesso que o switch ficaria mais bonito, mas mudar isso agora tem que gerar algumas 
        //alterações e esse código como tá não vai prejudicar ninguém! Ele está funcionando! Então está tudo bem
        if(idioma == ingles ){
            // Any language value other than 1 or 2 falls back to Portuguese, including an unset
            // preference, which reads as 0.
            Debug.Log("ingles "+textoIngles[indiceFala]);
            GetComponent<Text>().text = textoIngles[indiceFala];
        }else if(idioma == frances){
            Debug.Log("frances "+textoFrances[indiceFala]);
            GetComponent<Text>().text = textoFrances[indiceFala];
        }else{
            Debug.Log("portugues "+textoPortugues[indiceFala]);
            GetComponent<Text>().text = textoPortugues[indiceFala];
        }
        //aumento o valor da fala atual
        falaAtual++;
        
    }



    /// <summary>
    /// All text and scene indices are filled here, so exibeDialogo must not run before Start.
    /// </summary>
    void Start()
    {

        personagem = FindObjectOfType<characterManager>();
        Debug.Log("START!!!");
        //Iniciando aqui a variável com as falas da primeira fase, na verdade seria a cena 0, mas já que a primeira cena é em lyre e é o símbolo do nosso jogo
        //eu não fiz uma cena para ela
        //Não cuidei de falar que "início do script", estamos na dialogo... mesmo idiota, mas a estrutura do nosso código seria outra
        #region fases 

        indiceCenas[0] = 0;
		/*pt-br*/
		textoPortugues[0] = "Oi! Meu nome é Lyre. Eu sou um pássaro lira e gosto muito de cantar e de imitar sons!"; 
		// Scene 0 covers lines 0 to 2; indiceCenas[1] = 3 marks where it ends.
		textoPortugues[1] = "É muito divertido fazer novos amigos e aprender novos sons.";
		textoPortugues[2] = "Quero espalhar a música e usá-la para ajudar todos! Você me acompanha?";
		/*En*/
		textoIngles[0] = "Hi! My name is Lyre. I am a lyrebird and I like so much to sing and mimic sounds!"; 
		textoIngles[1] = "It's so fun to make new friends and learn new sounds.";
		textoIngles[2] = "I want to spread music and use it to help everyone! Will you join me?";
		/*Fr*/
		textoFrances[0] = "Salut! Je m'appelle Lyre. Je suis une oiseau lyre et j'aime vraiment chanter et imiter des sons!"; 
		textoFrances[1] = "C'est très bon se faire des nouveaux amies et apprener des nouveaux sons.";
		textoFrances[2] = "Je veux propager la musique et user leur pour aider tout le monde! Tu viens avec moi?";
		 		

        
        
        #endregion

        indiceCenas[1] = 3; //indica indice da cena no texto
        //é muito importante que os textos de uma mesma cena estejam juntos, mas siginifica 
        //que os textos da próxima cena não podem passar do limite de textos que a cena atual tem
        //para explicar a indicação das posições irei usar frases na linguagem portuguesa, mas
        //esteja ciente que a coisa funciona de maneira mais identica possível do inglês para o português

        //se a cena anterior termina em 2, a próxima sempre começa em 3
        //entendido esse ponto, segue a lógica do código
        textoPortugues[3] = "Lyre \n Olá, Clow! Está tudo bem? Você parece meio pra baixo."; //lyre fala
        // Line 4 is the first flip; the pairing is with falaAtual, not with a scene number.
        indiceViraPersonagem[0] = 4;//indice da fala que vai virar o personagem
        indiceMexeAlturaPersonagem[1] = 0; //indice da fala que vai mecer coma altura d opersonagem
        //o pato não fez mais sentido isolado, retiramos a cena dele
        //e acrescenamos as falas deles
        //OBS: o personagem responsável pela fala também está escrito, porque dentro do texto podemos ter mais de um personagem falando..
        //Lembrando que quem vai ordernar a fala de cada personagem diferente é o script da caixa de diálogo, eu só contruí a fala
        textoPortugues[4] = "Clow \n Oi, Lyre... Eu estava pensando que todos os outros pássaros cantam de";
        textoPortugues[5] = "Clow \n um jeito tão bonito, menos eu. Ninguém gosta de ouvir meu canto.";
        textoPortugues[5] += " Eu só queria cantar bem...";

        // Clow's last words close line 5, as in English and French, so line 6 is Lyre's.
        textoPortugues[6] = "Lyre \n Mas o que está dizendo, Clow? Seu canto é lindo do jeito que é!";
        textoPortugues[7] = "Lyre \n Você não deveria se comparar com os outros pássaros.";
        textoPortugues[8] = "Clow \n Você está dizendo isso só para me agradar...";
        textoPortugues[9] = "Lyre \n Tenho uma ideia! Vamos cantar juntos! Tenho certeza de que";
        textoPortugues[10] = "Lyre \n os outros pássaros vão querer aprender a cantar que nem você!";

        /*En*/
		textoIngles[3] = "Lyre \n Hello, Clow! Is everything okay? You look a little down.";
		textoIngles[4] = "Clow \n Hi, Lyre... I was thiking that all the other birds sing so beautifully,";
		textoIngles[5] = "Clow \n except me. No one likes to hear me singing. I just wanted to sing well...";
		textoIngles[6] = "Lyre \n What are you saying, Clow? Your singing is beautiful just the way";
		textoIngles[7] = "Lyre \n it is! You shouldn't compare yourself to the other birds.";
		textoIngles[8] = "Clow \n You are saying this just to please me...";
		textoIngles[9] = "Lyre \n I have an idea! Let's sing together! I'm sure that the other birds";
		textoIngles[10] = "Lyre \n are going to want to learn and sing like you!";
		/*Fr*/
		textoFrances[3] = "Lyre \n Salut, Clow! Ça va bien? Tu as l'air un peu triste.";
		textoFrances[4] = "Clow \n Salut. Je pense que tous les autres oiseaux chanter très beau, sauf moi";
		textoFrances[5] = "Clow \n Personne aime m'écouter chanter. Je voulez juste chanter bien...";
		textoFrances[6] = "Lyre \n Quoi tu dit, Clow? Ton chante est beau c'est comme ça! Tu ne dois pas";
		textoFrances[7] = "Lyre \n se comparer avec les autres oiseaux.";
		textoFrances[8] = "Clow \n Tu dit ça juste pour me faire plaisir...";
		textoFrances[9] = "Lyre \n J'ai une idée! Chantons ensemble! Je suis certain les autres oiseaux";
		textoFrances[10] = "Lyre \n voudront apprendre et chanter comme toi!";

        // Scene 1 is lines 3 to 10.
        indiceCenas[2] = 11;
        //desse ponto pra cima as falas e indices descritas
        //desse ponto pra baixo já estão escritas na totalidade tbm e não context porque aqui em portgugues
        //já estão separadas em 4 cenas diferentes, teria que ser repitido esse script 4 vezes, logo é melhor deixar no na mesmo ordem
		textoPortugues[11] = "Lyre \n Oi, Tofurkey! Que bebês lindos!";
		textoPortugues[12] = "Tofurkey \n A Gagalinha precisou fazer um trabalho urgente e me pediu para";
		textoPortugues[13] = "Tofurkey \n tomar conta deles. São muito fofos mas não consigo fazê-los dormir!";
		textoPortugues[14] = "Lyre \n Você já tentou cantar com eles?";
		textoPortugues[15] = "Tofurkey \n Talvez funcione, mas eu tenho vergonha de cantar sozinho...";
		textoPortugues[16] = "Tofurkey \n Você pode me ajudar, por favor?";
		textoPortugues[17] = "Lyre \n Claro! Vamos lá!";
        /*En*/
        textoIngles[11] = "Lyre \n Hello, Tofurkey! What beautiful babies!";
        textoIngles[12] = "Tofurkey \n Gagalinha needed to do an urgent job and asked me to watch them.";
        textoIngles[13] = "Tofurkey \n They are really cute but I can't make them sleep!";
        textoIngles[14] = "Lyre \n Did you try to sing with them?";
        textoIngles[15] = "Tofurkey \n Maybe it will work, but I'm shy and can't sing by myself.";
        textoIngles[16] = "Tofurkey \n Can you help me, please?";
        textoIngles[17] = "Lyre \n Sure! Let's go!\n";
        /*Fr*/
        textoFrances[11] = "Lyre \n Salut, Tofurkey! Quels beaux bébés!";
        textoFrances[12] = "Tofurkey \n Gaga avait besoin de faire un travail important et elle m'a demander";
        textoFrances[13] = "Tofurkey \n de les regarder.Ils sont doux, mais je ne peux pas les faire dormir!";
        textoFrances[14] = "Lyre \n As-tu essayé de chanter avec eux?";
        textoFrances[15] = "Tofurkey \n Peut-être que ça marchera, mais je suis timide et je ne peux pas chanter";
        textoFrances[16] = "tout seul. Pouvez toi m'aider, s'il te plâit?";
        textoFrances[17] = "Lyre \n Bien sûr! Allons-y!";

        // Despite the nearby wording, this value is passed to mexeAlturaPersonagem as a direction:
        // 1 raises the character by one unit.
        indiceMexeAlturaPersonagem[2] = 1;//nesse caso indica para o indice da fala que quero mecher na ltura do personagme

        //nessa cena precisa mecer a altura na segunda instruçaõ
		indiceCenas[3] = 18;
        indiceMexeAlturaPersonagem[3] = 1;//no caso aqui, esse indice é relativo no indice das falas gerais, por isso que no 
        //meu arranjo de mecer altura de personagem o valor da começa do arranjo é a segunda posição e não a primeira! Aparentemente
        // o script que cuida disso nos arrays gerais funciona quase que de primeira, mas a das mudanças de altura não !!!
        
		textoPortugues[18] = "Chouetty \n Lyre! Você precisa me ajudar!";
		textoPortugues[19] = "Lyre \n O que foi, Chouetty?";
		textoPortugues[20] = "Chouetty \n O Pato está muito zangado e está deixando os filhotes assustados!";
		textoPortugues[21] = "Chouetty \n O Tofurkey me contou que você está cantando para ajudar";
		textoPortugues[22] = "Chouetty \n todo mundo. Será que não consegue acalmá-lo?";
		textoPortugues[23] = "Lyre \n Puxa! O que será que aconteceu? Olha, lá vem ele.";
		textoPortugues[24] = "Chouetty \n Eu vou pra longe dele, isso sim.";
		textoPortugues[25] = "Pato \n QUAC! QUACQUACQUAC!";
		textoPortugues[26] = "Lyre \n O que houve, Pato? Por que você está tão bravo?";
		textoPortugues[27] = "Pato \n Eu estava vendo a temporada de 1992 do Hockey de Ontario e";
		textoPortugues[28] = "Pato \n os Red Wings perderam na semifinal! QUACK!";
		textoPortugues[29] = "Pato \n Não acredito nisso! QUACKQUACKQUACK!!!";
		textoPortugues[30] = "Lyre \n Entendo que esteja bravo porque o seu time perdeu, mas tente";
		textoPortugues[31] = "Lyre \n se acalmar! Vamos cantar? Aposto que você vai se sentir melhor!";
		textoPortugues[32] = "Pato \n QUACKQUACKQUACK";
        /*En*/
        textoIngles[18] = "Chouetty \n Lyre! You need to help me!";
        textoIngles[19] = "Lyre \n What happened, Chouetty?";
        textoIngles[20] = "Chouetty \n Pato is very angry and is scaring the kids!";
        textoIngles[21] = "Chouetty \n Tofurkey told me you are singing to help everyone.";
        textoIngles[22] = "Chouetty \n Maybe you can calm him down?";
        textoIngles[23] = "Lyre \n Gee! What could have happened? Look, here he comes.";
        textoIngles[24] = "Chouetty \n I'm going away from him, yes.";
        textoIngles[25] = "Pato \n QUAC! QUACQUACQUAC!";
        textoIngles[26] = "Lyre \n What happened, Pato? Why are you so mad?";
        textoIngles[27] = "Pato \n I was watching the 1992 Ontario Hockey Season and";
        textoIngles[28] = "Pato \n the Red Wings lost in the semifinal! QUACK";
        textoIngles[29] = "Pato \n I can't believe it! QUACKQUACKQUACK!!!";
        textoIngles[30] = "Lyre \n I understand you are angry because your team lost, but try";
        textoIngles[31] = "Lyre \n to calm down!Can we sing? I bet you are going to feel better!";
        textoIngles[32] = "Pato \n QUACKQUACKQUACK";
        /*Fr*/
        textoFrances[18] = "Chouetty \n Lyre! Tu dois m'aider!";
        textoFrances[19] = "Lyre \n Qu'est-il arrivé, Chouetty?";
        textoFrances[20] = "Chouetty \n Pato est très en colère et fait peur aux enfants!";
        textoFrances[21] = "Chouetty \n Tofurkey m'a dit que tu chantes pour aider tout le monde.";
        textoFrances[22] = "Chouetty \n Peut-être que vous pouvez le calmer?";
        textoFrances[23] = "Lyre \n Oh! Ce qui aurait pu arriver? Regardez, il vient ici.";
        textoFrances[24] = "Chouetty \n Je pars loin de lui, oui.";
        textoFrances[25] = "Pato \n QUAC! QUACQUACQUAC!";
        textoFrances[26] = "Lyre \n Qu'est-il arrivé, Pato? Pourquoi es-tu si furieux?";
        textoFrances[27] = "Pato \n Je regardais la saison de hockey de l'Ontario 1992 et";
        textoFrances[28] = "Pato \n les Red Wings perdues en demi-finale!QUACK!";
        textoFrances[29] = "Pato \n Je ne peux pas le croire! QUACKQUACKQUACK!!!";
        textoFrances[30] = "Lyre \n Je comprends que vous êtes en colère parce que votre équipe a perdu";
        textoFrances[31] = "mais essayer de se calmer! Pouvons-nous chanter? Je parie que tu vas te sentir mieux!";
        textoFrances[32] = "Pato \n QUACKQUACKQUACK";
		// The last start index; scene 4 then runs to numFalas - 1.
		indiceCenas[4] = 33;
        //preciso descer a variável cenaAtual na ultim acena para que o código funcione
        Debug.Log("vai exibir dialogo");
        // Reads 0 when no language was ever chosen, which selects Portuguese.
        idioma = PlayerPrefs.GetInt("lang");
        viraPersonagemAtual = 0;
        mexeAlturaPersonagemAtual = 0;
        // cenaAtual is set per scene in the inspector and also names the stage loaded afterwards.
        exibeDialogo(cenaAtual);
    }

    // Update is called once per frame
    void Update()
    {
        
    }



	// criei todasss essas constantes por que não queria que outras pessoas pudessem mudar
    //o valor ao longo do código, são constantes que são muito importantes para o bom funcionamento do ocdigo
    private static int portugues;
    /// <summary>
    /// These values must match what LanguageSelect stores under "lang".
    /// </summary>
    private static int ingles = 1;
    private static int frances = 2;
    /// <summary>
    /// The line index where the duck sound and sprite swap fire.
    /// </summary>
    private static int falaAparecePato = 25;
    
    


}
