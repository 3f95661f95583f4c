/*
 * Shows a level description in a caption. Each public LV1 to LV5 call writes that city's text and
 * starts a two-second flash, in which the subtitle image gets a random dark colour every frame.
 * Afterwards, the colour saved at Start comes back.
 */
using UnityEngine;
using UnityEngine.UI;

public class subtext : MonoBehaviour
{
    public Text testtext;
    public GameObject subtital;
    public bool selected;
    public Color setup;
    public float timer;
    // Start is called before the first frame update
    void Start()
    {
        testtext.text = "Pick a city";
        setup = subtital.GetComponent<Image>().color;
    }

    // Update is called once per frame
    void Update()
    {
        if (selected == true)
        {
            if (timer < 2)
            {
                // Integer Random.Range excludes 135, so each channel is 0 to 134 over 255, at most
                // about 0.53; alpha keeps the saved value.
                subtital.GetComponent<Image>().color = new Color(Random.Range(0 , 135) / 255f, Random.Range(0, 135) / 255f, Random.Range(0, 135) / 255f,setup.a);
                timer += Time.deltaTime;
            }
            else
            {
                timer = 0;
                selected = false;
            }
        }
        else
        {
            subtital.GetComponent<Image>().color = setup;
        }
    }
    public void LV1()
    {
        testtext.text = "Durendal city : the smallest city as LV1. This is the good time for you to test the skills";
        // Picking again during a flash does not reset timer, so the flash only runs out its
        // remaining time.
        selected = true;

    }
    public void LV2()
    {
        testtext.text = "Joyeuse city : the small city as LV2. Warriors in here, are a bit stronger";
        selected = true;

    }
    public void LV3()
    {
        testtext.text = "Muramasas city: the city as LV3. Warriors in here, are a bit stronger, and also increasing amount ";
        selected = true;

    }
    public void LV4()
    {
        testtext.text = "Shamshir-e Zomorrodnegar city: the city as LV4. prepare yourself for the capital city";
        selected = true;

    }
    public void LV5()
    {
        testtext.text = "Amestican city: the capital city as LV5. The strongest warriors are in here";
        selected = true;

    }

}
