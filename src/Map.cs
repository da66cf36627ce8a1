/*
 * Describes a road tile's connections and orients it. Each MapData row pairs an incoming direction
 * with the exits and Y rotations allowed for it, and ChooseRotateRandom picks one of them and
 * stores the exit in outMapVec. Awake collects the child renderers for the visibility toggles and
 * detaches a BusStop child so that DestoryBusStop can remove it separately.
 */
using UnityEngine;



[System.Serializable]
public struct MapData
{
    public Vector2 inMap;
    public Vector2[] outMap;
    public int[] outRotate;
}
public class Map : MonoBehaviour
{
    public bool easy = false;
    public bool medium = false;
    public bool hard = false;
    private Renderer[] list;
    public MapData[] mapDatas;
    public bool is90 = false;

    public Vector2 outMapVec;
    public SavemeCheckPoints savemeCheckPoint;

    private Transform busStop;
    [ContextMenu("GetSaveMeCheckPoint")]
    public void GetSaveMeCheckPoint()
    {
        savemeCheckPoint = transform.GetComponentInChildren<SavemeCheckPoints>();
    }

    void Awake()
    {

        list = transform.GetComponentsInChildren<Renderer>();

        Invoke("BatchObj", 0.1f);

        if (transform.FindChild("BusStop"))
        {
            busStop = transform.FindChild("BusStop");
            // Reparenting to the root's parent keeps the bus stop alive when this map's hierarchy
            // is destroyed.
            transform.FindChild("BusStop").transform.parent = transform.root.parent;
        
        }
    }

    public void DestoryBusStop()
    {
        if (busStop)
        {
            Destroy(busStop.gameObject);
        }
    }
    void Start()
    { 
    }

    void BatchObj()
    {
    }

    void SetDisVisibal()
    {
        for (int i = 0; i < list.Length; i++)
        {
            list[i].enabled = false;
        }
    }
    //随机旋转
    public void ChooseRotateRandom(Vector2 mapVec)
    {
        if (!is90)
        {
            // The table is taken from a prefab under Resources and replaces any inspector values
            // on this instance.
            mapDatas = Resources.Load<GameObject>("RoadMapData/0Road").GetComponent<Map>().mapDatas;
        }
        else
        {
            mapDatas = Resources.Load<GameObject>("RoadMapData/90Road").GetComponent<Map>().mapDatas;
        }
        //在只列表中匹配当前地图
        for (int i = 0; i < mapDatas.Length; i++)
        {   //如果存在
            if (mapDatas[i].inMap == mapVec)
            {
                // outRotate must be at least as long as outMap; with three exits, randomIndex is
                // 0, 1 or 2. If no row matches mapVec, the rotation and outMapVec stay unchanged.
                int randomIndex = Random.Range(0, mapDatas[i].outMap.Length);
                transform.eulerAngles = new Vector3(0, mapDatas[i].outRotate[randomIndex], 0);

                outMapVec = mapDatas[i].outMap[randomIndex];

                break;
            }
        }
    }
    void SetVisibal()
    {
        for (int i = 0; i < list.Length; i++)
        {
            list[i].enabled = true;
        }
    }
}
