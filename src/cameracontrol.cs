/*
 * Keeps the camera at a fixed X, Y, Z offset from playertarget. While shake is set, it jitters x
 * and y by up to 0.5 for about 0.5 s and then clears shake.
 */
using UnityEngine;

public class cameracontrol : MonoBehaviour
{
    public GameObject playertarget; 
    public float X, Y, Z;
    public float Timeshake;
    public bool shake ;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(shake == false) {
            transform.position = new Vector3(playertarget.transform.position.x + X, playertarget.transform.position.y + Y, playertarget.transform.position.z + Z);
            Timeshake = 0;
            shake = false;
        }else{
            // Random.Range is called again each frame, so the offset changes every frame until
            // Timeshake reaches 0.5.
            if(Timeshake < 0.5f){     
                transform.position = new Vector3(playertarget.transform.position.x + X + Random.Range(-0.5f, 0.5f), playertarget.transform.position.y + Y + Random.Range(-0.5f, 0.5f), playertarget.transform.position.z + Z );
                Timeshake +=Time.deltaTime;
            }else{
                Timeshake = 0;
                shake = false;
            }
        }
    }
}
