/*
 * Pulses a material's emission in red: Update ramps a factor up for half a second, then down for
 * half a second, and writes red times that factor to "_EmissionColor" each frame, so every
 * renderer using the material pulses.
 */
using UnityEngine;

public class Cube_1 : MonoBehaviour {
    public Renderer renderer;
    public Material chnageMaterial;
    public Color setEmission;
    public float timeChange;
    public float speedChange;
    bool minus = true;
    // Use this for initialization
    void Start () {
        setEmission = Color.red;
    }
	
	// Update is called once per frame
	void Update () {
	    if(timeChange < 0.5f)
        {
            timeChange = timeChange + Time.deltaTime;
        }
        else
        {
            timeChange = 0f;
            cubeEmission();
        }
        if (minus)
        {
            speedChange = speedChange + Time.deltaTime;
            // Multiplying the Color scales alpha with RGB; starting from speedChange 0, the factor
            // peaks near 0.5 before falling back.
            chnageMaterial.SetColor("_EmissionColor", setEmission*speedChange);
        }
        else
        {
            speedChange = speedChange - Time.deltaTime;
            chnageMaterial.SetColor("_EmissionColor", setEmission*speedChange);
        }
    }
    void cubeEmission()
    {
        if (minus)
        {
            minus = false;
        }
        else
        {
            minus = true;
        }
    }
}
