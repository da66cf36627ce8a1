/*
 * Puts the skin for the current scene under this object: Start loads the prefab "View/" + object
 * name + "Map" + the scene's itemSkin, for example "View/RoadMap2" for object Road and skin 2, and
 * places it at this position.
 */
using UnityEngine;
using GameDataEditor;

public class MapSkin : MonoBehaviour
{
    public GameObject[] maps;
    void Start()
    {
        GDESceneData nowSceneData; 
        Main.Sington().GetGameDate().TryGetCustom(Main.Sington().GetUserData().nowScene, out nowSceneData);
        GameObject skinGo = (GameObject)Object.Instantiate(Resources.Load("View/" + name + "Map" + nowSceneData.itemSkin));
        skinGo.transform.position = this.transform.position;
        skinGo.transform.parent = transform;
    }

    [ContextMenu("CreatMap")]
    void SetMapName()
    {
        for (int i = 0; i < maps.Length; i++)
        {
            GameObject parenGo = new GameObject();
            // The names follow the same pattern that Start loads, numbered from 1.
            parenGo.name = gameObject.name + "Map" + (i + 1);
            parenGo.transform.position = transform.position;
            maps[i].transform.SetParent(parenGo.transform);
        }
    }
}
