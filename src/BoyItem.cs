/*
 * Each frame, BoyItem reads the equipped body, head, rod, shoes and fish indices from BoyStat,
 * swaps the matching sprite meshes onto fixed child slots, and writes stats for the equipped items
 * back into BoyStat. In each table, the row is the item index and the column is a stat. Body uses
 * column 2 for health and column 3 for luck. Head uses column 1 for technic and column 3 for luck.
 * Rod uses column 0 for power and column 3 for luck.
 */
using UnityEngine;
using Anima2D;

public class BoyItem : MonoBehaviour
{
    private int R_Item;
    private int B_Item;
    private int H_Item;
    private int S_Item;
    private int F_Item;

    // stat
    public int[,] BodyStat = new int[,]{ { 0, 0, 0, 0, 0 },
                                         { 0, 0, 10, 1, 0 },
                                         { 0, 0, 30, 2, 0},
                                         { 0, 0, 50, 3, 0},
                                         { 0, 0, 70, 4, 0},
                                         { 0, 0, 100, 5, 0},
                                         { 0, 0, 200, 6, 0},
                                         { 0, 0, 50, 3, 0}};  

    /// <summary>
    /// Eight rows, for head items 0 to 7. Example: head item 6 gives 20 technic and 6 luck.
    /// </summary>
    public int[,] HeadStat = new int[,]{ { 0, 0, 0, 0, 0 },
                                        { 0, 2, 0, 1, 0 },
                                        { 0, 4, 0, 2, 0 },
                                        { 0, 6, 0, 3, 0 },
                                        { 0, 8, 0, 4, 0 },
                                        { 0, 10, 0, 5, 0 },
                                        { 0, 20, 0, 6, 0 },
                                        { 0, 5, 0, 3, 0 } };
    /// <summary>
    /// Eight rows, for rod items 0 to 7. Example: rod item 5 gives 10 power and 5 luck.
    /// </summary>
    public int[,] RodStat = new int[,]{ {0, 0, 0, 0, 0 },
                                        {2, 0, 0, 1, 0 },
                                        {4, 0, 0, 2, 0 },
                                        {6, 0, 0, 3, 0 },
                                        {8, 0, 0, 4, 0 },
                                        {10, 0, 0, 5, 0 },
                                        {20, 0, 0, 6, 0 },
                                        {5, 0, 0, 3, 0 } };  

    public int[,] ShoesStat = new int[,]{ { 0, 0, 0, 0, 0 },
                                          { 0, 0, 0, 0, 10 },
                                          { 0, 0, 0, 0, 20 },
                                          { 0, 0, 0, 0, 30 },
                                          { 0, 0, 0, 0, 40 },
                                          { 0, 0, 0, 0, 60 },
                                          { 0, 0, 0, 0, 100} };  

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Reads the indices again every frame, so a change in BoyStat shows up in both the look
        // and the stats on the next frame.
        B_Item = BoyStat.instance.BodyItem;
        H_Item = BoyStat.instance.HeadItem;
        R_Item = BoyStat.instance.RodItem;
        S_Item = BoyStat.instance.ShoesItem;
        F_Item = BoyStat.instance.FishItem;

        // Slots depend on child order: 8 is the rod, 2 the cap, 0 the body, 10 and 12 the two
        // feet, and 14 the held fish. Each sprite name ends with the item index.
        SpriteMeshInstance Rod = GetComponentsInChildren<SpriteMeshInstance>()[8];
        Rod.spriteMesh = Resources.Load<SpriteMesh>("Sprite Mesh/Rod_" + R_Item);

        SpriteMeshInstance Head = GetComponentsInChildren<SpriteMeshInstance>()[2];
        Head.spriteMesh = Resources.Load<SpriteMesh>("Sprite Mesh/Cap_" + H_Item);

        SpriteMeshInstance Body = GetComponentsInChildren<SpriteMeshInstance>()[0];
        Body.spriteMesh = Resources.Load<SpriteMesh>("Sprite Mesh/Body_" + B_Item);

        SpriteMeshInstance FootL = GetComponentsInChildren<SpriteMeshInstance>()[10];
        FootL.spriteMesh = Resources.Load<SpriteMesh>("Sprite Mesh/Shoes_" + S_Item);

        SpriteMeshInstance FootR = GetComponentsInChildren<SpriteMeshInstance>()[12];
        FootR.spriteMesh = Resources.Load<SpriteMesh>("Sprite Mesh/Shoes_" + S_Item);

        // Fish index 0 clears the held-fish slot, and a positive index loads that fish's mesh.
        if(F_Item == 0)
        {
            SpriteMeshInstance Fish = GetComponentsInChildren<SpriteMeshInstance>()[14];
            Fish.spriteMesh = null;
        }
        else if(F_Item > 0)
        {
            SpriteMeshInstance Fish = GetComponentsInChildren<SpriteMeshInstance>()[14];
            Fish.spriteMesh = Resources.Load<SpriteMesh>("Sprite Mesh/Fish/fish_" + F_Item);
        }

        // stat
        BoyStat.instance.bodyHealth = BodyStat[BoyStat.instance.BodyItem, 2];
        BoyStat.instance.bodyLuck = BodyStat[BoyStat.instance.BodyItem, 3];

        BoyStat.instance.headTechnic = HeadStat[BoyStat.instance.HeadItem, 1];
        BoyStat.instance.headLuck = HeadStat[BoyStat.instance.HeadItem, 3];

        BoyStat.instance.rodPower = RodStat[BoyStat.instance.RodItem, 0];
        BoyStat.instance.rodLuck = RodStat[BoyStat.instance.RodItem, 3];

        // Shoe speed is the shoe index itself, not a value from a table.
        BoyStat.instance.shoesSpeed = BoyStat.instance.ShoesItem;
    }
}
