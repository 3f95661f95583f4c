/*
 * Lays out copies of the floor prefab on a grid at start, three units apart on the x and z axes.
 */
using UnityEngine;

public class mapfloor : MonoBehaviour {
    public GameObject floor;
    public int x;
    public int Xlange;
    public int z;
    public int Zlange;
    public GameObject[,] flooeClone = new GameObject[10, 10];
    public float speed = 0.1f;
    // Use this for initialization
    void Start () {
        x = 0;
        // Both loops are inclusive, so Xlange = 2 and Zlange = 1 give 3 × 2 = 6 tiles; i becomes
        // the z index and j the x index, so i = 1, j = 2 lands at (6, 0, 3).
        for (int i = 0; i <= Xlange; i++)
        {
            for (int j = 0; j <= Zlange; j++)
            {
                CloneFloorZ(i, j);
            }
            //create ground
            //new floor on map
        }
    }
    void CloneFloorZ(int z,int x)
    {
        Instantiate(floor, new Vector3(x * 3, 0f, z * 3), Quaternion.identity);
    }
}
