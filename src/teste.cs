using UnityEngine;

public class teste : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Runs on every Start and overwrites any saved progress for these keys.
        PlayerPrefs.SetInt("fase_1", 1);
        PlayerPrefs.SetInt("fase_2", 1);
        PlayerPrefs.SetInt("scorefase1", 500);
        PlayerPrefs.SetInt("scorefase2", 40);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
