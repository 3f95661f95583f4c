/*
 * Covers the screen with a grid of copied tiles as a loading transition. Start subscribes to the
 * move-in and move-out events of the LOADING component on the object tagged loading, and sizes the
 * grid from the screen and the template child's rect. movieIN copies BG into every cell and tweens
 * each tile into place; when the last tile lands, finishmovein sets restart_B on the loader.
 * MOveOUT destroys the tiles, and a change of screen width rebuilds the grid.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class blogloading : MonoBehaviour
{
    public GameObject BG;
    GameObject[] box1;
    float X, Y,B_X,B_Y,AmountB_X,AmountB_Y;
    public float totalAmount, totalmoviein;
    public GameObject[,] areaB;
    public float timeCount;
    bool finishmove;
    // Tiles of the move-in that have not landed yet.
    int moving;
    bool stop;
    // Start is called before the first frame update
    void Start()
    {
        if (GameObject.FindWithTag("loading"))
        {
            GameObject.FindWithTag("loading").GetComponent<LOADING>().call_B_movein += movieIN;
            GameObject.FindWithTag("loading").GetComponent<LOADING>().call_B_moveout += MOveOUT;
        }

        X = Screen.width;
        Y = Screen.height;
        B_X = BG.transform.GetChild(0).GetComponent<RectTransform>().rect.width;
        B_Y = BG.transform.GetChild(0).GetComponent<RectTransform>().rect.height;
        // Tile counts stay fractional. For 1920/200 = 9.6 columns, the loops run while x < 10.6,
        // i.e. x = 0 to 10, 11 columns, which fits the array width of (int)9.6 + 2 = 11.
        AmountB_X = (X / (B_X));
        AmountB_Y = Y / (B_Y);
        totalAmount = AmountB_X + AmountB_Y + 4;
        areaB = new GameObject[(int)AmountB_X + 2, (int)AmountB_Y + 2];
    }

    // Update is called once per frame
    void Update()
    {
        // Only a width change is detected; a change in height alone keeps the old grid.
        if(X!=Screen.width)//when change screen or another 
        {
            

            X = Screen.width;
            Y = Screen.height;
            B_X = BG.transform.GetChild(0).GetComponent<RectTransform>().rect.width;
            B_Y = BG.transform.GetChild(0).GetComponent<RectTransform>().rect.height;
            X = Screen.width;
            Y = Screen.height;
            AmountB_X = (X / (B_X));
            AmountB_Y = Y / (B_Y);
            totalAmount = AmountB_X + AmountB_Y + 4;
            areaB = new GameObject[(int)AmountB_X + 2, (int)AmountB_Y + 2];
            if (GameObject.FindGameObjectsWithTag("tagcloneBoX") != null)
            {
                box1 = GameObject.FindGameObjectsWithTag("tagcloneBoX");
                foreach (GameObject a in box1)
                {
                    Destroy(a);
                }

            }
            if (finishmove == true)
            {
                X = Screen.width;
                Y = Screen.height;
                B_X = BG.transform.GetChild(0).GetComponent<RectTransform>().rect.width;
                B_Y = BG.transform.GetChild(0).GetComponent<RectTransform>().rect.height;
                X = Screen.width;
                Y = Screen.height;
                AmountB_X = (X / (B_X));
                AmountB_Y = Y / (B_Y);
                totalAmount = AmountB_X + AmountB_Y + 4;
                areaB = new GameObject[(int)AmountB_X + 2, (int)AmountB_Y + 2];
                if (GameObject.FindGameObjectsWithTag("tagcloneBoX") != null)
                {
                    box1 = GameObject.FindGameObjectsWithTag("tagcloneBoX");
                    foreach (GameObject a in box1)
                    {
                        Destroy(a);
                    }
                    
                }
                // The cover had already landed, so the new tiles go straight to their cells
                // without a tween.
                moveinchangeposition();
            }
            // Tiles still flying in were destroyed above, so a new set flies in for the new size.
            else if (moving > 0)
            {
                moving = 0;
                movieIN();
            }

            
        }

        
        
    }
    /// <summary>
    /// Makes one copy of BG per cell and parks its child 500 units past the top-right corner, so it
    /// can fly in. Each copy is kept across scene loads and tagged so MOveOUT and Update can find
    /// and destroy it.
    /// </summary>
    void clone()
    {
        for (int x = 0; x < AmountB_X + 1; x++)
        {
            for (int y = 0; y < AmountB_Y + 1; y++)
            {
                areaB[x, y] = Instantiate(BG, new Vector3(0, 0, 0), Quaternion.identity);
                areaB[x, y].transform.GetChild(0).GetComponent<RectTransform>().position = new Vector3(Screen.width + 500, Screen.height + 500, 0);
                DontDestroyOnLoad(areaB[x, y]);
                areaB[x, y].tag = "tagcloneBoX";
                
            }
        }
    }
    /// <summary>
    /// Clearing finishmove means a later resize only destroys tiles instead of placing a new set.
    /// </summary>
    void MOveOUT()
    {
        finishmove = false;
        if (GameObject.FindGameObjectsWithTag("tagcloneBoX") != null)
        {
            box1 = GameObject.FindGameObjectsWithTag("tagcloneBoX");
            foreach (GameObject a in box1)
            {
                Destroy(a);
            }
        }
    }
    void moveinchangeposition()
    {
        clone();
        for (int x = 0; x < AmountB_X + 1; x++)
        {
            for (int y = 0; y < AmountB_Y + 1; y++)
            {
                // Cell (x, y) sits at (x × B_X, y × B_Y) in world space, so cell (0,0) is at the
                // origin and the grid grows right and up.
                areaB[x, y].GetComponent<RectTransform>().transform.GetChild(0).transform.position = new Vector3(x * B_X, y * B_Y, 0);
            }
        }
    }
    /// <summary>
    /// Called by the loader's move-in event or after a resize during the fly-in. It clones a fresh
    /// set each time and does not remove an existing one.
    /// </summary>
    void movieIN()
    {
        clone();
        for (int x = 0; x < AmountB_X + 1; x++)
        {
            for (int y = 0; y < AmountB_Y + 1; y++)
            {
               
                // Each tile takes a random 1 to 2 seconds to arrive, so the tiles land staggered.
                // OnComplete is attached per tile, so finishmovein runs once for every tile
                // counted here.
                moving++;
                areaB[x, y].GetComponent<RectTransform>().transform.GetChild(0).DOMove(new Vector3(x * B_X, y * B_Y, 0), Random.Range(1f, 2f), true).OnComplete(finishmovein);
            }
        }
    }
    /// <summary>
    /// Once the last tile has landed, marks the cover complete and tells the loader it may proceed.
    /// </summary>
    void finishmovein()
    {
        moving--;
        if (moving > 0)
        {
            return;
        }
        finishmove = true;
        if (GameObject.FindWithTag("loading"))
        {
            GameObject.FindWithTag("loading").GetComponent<LOADING>().restart_B = true;
        }
    }
}
