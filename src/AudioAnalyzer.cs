using UnityEngine;

public class AudioAnalyzer : MonoBehaviour
{
    AudioSource source;
    AudioClip clip;
    public float[] samples;
    // Start is called before the first frame update
    public void Start()
    {
    }

    void Analyze()
    {
        float volume = source.volume;
        source.volume = 0;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
