/*
 * Keeps a pool of level maps that are loaded once and then shown or hidden with SetActive, not
 * created each time, and stacks them upward as the player climbs. Init loads every map of each
 * type into its own list and hides it. GetMap and RandomMapFromList activate a map. The SpawnMap
 * overloads then place it in the next slot and push it into visibleMapList, which holds at most
 * four maps by hiding the oldest. mapSiteIndex is the slot counter shared by all spawns. ClearMaps
 * hides the visible maps and resets the counters so the next run starts again at slot zero, while
 * the pools stay loaded.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapMgr
{
    #region 地图数据
    //记录生成地图数量
    public static int mapCount = 0;

    //测试地图
    private static GameObject testMap;

    /// <summary>
    /// 简单地图数量
    /// </summary>
    public static int easyCount = 1;
    /// <summary>
    /// 普通地图数量
    /// </summary>
    public static int normalCount = 1;
    /// <summary>
    /// 困难地图数量
    /// </summary>
    public static int hardCount = 1;

    #endregion

    #region 地图布置
    //生成地图索引
    public static int mapSiteIndex = 0;

    //当前应该在场景中的地图列表
    private static List<GameObject> visibleMapList = new List<GameObject>();

    //获取到当前所有地图
    private static List<GameObject> mapList = new List<GameObject>();

    //地图路径列表
    private static List<string> mapPathList = new List<string>();

    //地图预制体对象列表(将预制体对象保存起来，并没有使用预制体对象生成megiao)
    private static List<GameObject> initialList = new List<GameObject>();
    /// <summary>
    /// Pools filled by Init, one per map type. Their objects start inactive and are reused. A map
    /// counts as taken while it is in visibleMapList, and RandomMapFromList refuses such maps.
    /// </summary>
    private static List<GameObject> defaultList = new List<GameObject>();
    private static List<GameObject> redList = new List<GameObject>();
    private static List<GameObject> greenList = new List<GameObject>();
    private static List<GameObject> yellowList = new List<GameObject>();
    private static List<GameObject> purpleList = new List<GameObject>();
    private static List<GameObject> blueList = new List<GameObject>();

    //Toturial index
    private static int toturialMapIndex = 0;
    #endregion

    #region 初始化
    //初始化
    public static void Init()
    {
        List<string> mapPaths;
        //保存地图预制体
        //initial
        GameObject map_obj = ResLoad.LoadMap("Level/t0-initial");
        map_obj.SetActive(false);
        initialList.Add(map_obj);

        //default
        mapPaths = ResLoad.LoadMapPathListByType(MapType.Default);
        // defaultList[i] assumes the list was empty before the loop, so Init is expected to run
        // once. Each loaded map stays hidden until a spawn activates it.
        for (int i = 0; i < mapPaths.Count; i++)
        {
            defaultList.Add(ResLoad.LoadMap(mapPaths[i]));
            defaultList[i].SetActive(false);
        }
        //red
        mapPaths = ResLoad.LoadMapPathListByType(MapType.Red);
        for (int i = 0; i < mapPaths.Count; i++)
        {
            redList.Add(ResLoad.LoadMap(mapPaths[i]));
            redList[i].SetActive(false);
        }
        //green
        mapPaths = ResLoad.LoadMapPathListByType(MapType.Green);
        for (int i = 0; i < mapPaths.Count; i++)
        {
            greenList.Add(ResLoad.LoadMap(mapPaths[i]));
            greenList[i].SetActive(false);
        }
        //yellow
        mapPaths = ResLoad.LoadMapPathListByType(MapType.Yellow);
        for (int i = 0; i < mapPaths.Count; i++)
        {
            yellowList.Add(ResLoad.LoadMap(mapPaths[i]));
            yellowList[i].SetActive(false);
        }
        //blue
        mapPaths = ResLoad.LoadMapPathListByType(MapType.Blue);
        for (int i = 0; i < mapPaths.Count; i++)
        {
            blueList.Add(ResLoad.LoadMap(mapPaths[i]));
            blueList[i].SetActive(false);
        }
        //purple
        mapPaths = ResLoad.LoadMapPathListByType(MapType.Purple);
        for (int i = 0; i < mapPaths.Count; i++)
        {
            purpleList.Add(ResLoad.LoadMap(mapPaths[i]));
            purpleList[i].SetActive(false);
        }

        // The test map is loaded only in Test develop mode. It is the map named after the first
        // TextAsset under Level/Test, so that folder needs at least one asset.
        if (GameRoot.instance.developMode == DevelopMode.Test)
        {
            TextAsset[] textTemp = Resources.LoadAll<TextAsset>("Level/Test");
            testMap = ResLoad.LoadMap("Level/Test/" + textTemp[0].name);
            testMap.SetActive(false);
        }
    }

    #endregion

    #region 生成、移除、获取地图函数
    //移除地图
    public static void ClearMaps()
    {
        // Hiding the visible maps returns them to their pools for reuse. Resetting mapSiteIndex
        // makes the next spawn start again at y = -512, and mapCount starts over from zero.
        for (int i = 0; i < visibleMapList.Count; i++)
        {
            visibleMapList[i].SetActive(false);
        }

        mapList.Clear();
        visibleMapList.Clear();
        mapPathList.Clear();
        mapSiteIndex = 0;
        mapCount = 0;
    }

    public static void RemoveMap(GameObject map)
    {
        // The map is detached from its parent before being hidden, so it sits at the scene root
        // while inactive.
        map.transform.parent = null;
        map.SetActive(false);
    }

    //生成特定地图
    public static GameObject GetMap(string mapName)
    {
        // Returns the first map in mapList with this name that is still inactive, and activates
        // it. Active copies are skipped as in use. Null means every match is active or no map has
        // that name.
        for (int i = 0; i < mapList.Count; i++)
        {
            if (mapList[i].name == mapName)
            {
                if (mapList[i].activeSelf == true)
                {
                    continue;
                }
                else
                {
                    mapList[i].SetActive(true);
                    return mapList[i];
                }
            }
        }
        return null;
    }

    //获取特定颜色地图
    public static GameObject GetMap(MapType type)
    {
        // Initial and the colour types draw at random from their pools, and Default cycles the
        // tutorial maps in order. Any other value, such as MapType.Test used by RunningState,
        // returns testMap, which Init loads only in Test develop mode.
        switch (type)
        {
            case MapType.Initial:
                return RandomMapFromList(initialList);

            case MapType.Default:

                return ToturialMap();

            case MapType.Red:
                return RandomMapFromList(redList);

            case MapType.Green:
                return RandomMapFromList(greenList);

            case MapType.Yellow:
                return RandomMapFromList(yellowList);

            case MapType.Blue:
                return RandomMapFromList(blueList);

            case MapType.Purple:
                return RandomMapFromList(purpleList);

            default:
                testMap.SetActive(true);
                return testMap;
        }
    }

    public static GameObject ToturialMap()
    {
        // Cycles through the first two entries of defaultList, so successive calls return index 0,
        // 1, 0, 1 and so on. defaultList therefore needs at least two maps.
        if (toturialMapIndex > 1)
        {
            toturialMapIndex = 0;
        }
        GameObject obj = defaultList[toturialMapIndex++];
        obj.SetActive(true);
        return obj;
    }

    public static void SpawnMap()
    {
        // Once every map in mapList has been placed, nothing more is spawned.
        if (mapSiteIndex == mapList.Count)
        {
            return;
        }
        GameObject tempMap = GetMap(mapList[mapSiteIndex].name);
        // Each slot sits 1024 units above the previous one: slot 0 at y = -512, slot 1 at 512,
        // slot 2 at 1536.
        tempMap.transform.localPosition = new Vector3(0, mapSiteIndex * 1024 - 512);
        mapSiteIndex++;
        // At most four maps stay visible. When a fifth arrives, the oldest, lowest one is hidden
        // and removed from the front of the list before the new one is added at the end.
        if (visibleMapList.Count == 4)
        {
            visibleMapList[0].SetActive(false);
            visibleMapList.RemoveAt(0);
        }
        visibleMapList.Add(tempMap);
        if (GameRoot.instance.platform == PlatForm.windows)
        {
            Debug.Log("最上方地图名：" + tempMap.name);
        }
    }

    public static void SpawnMap(MapType type)
    {
        // Same slot placement and four-map window as the name-based overload, but the map is
        // chosen by type.
        GameObject tempMap = GetMap(type);
        tempMap.transform.localPosition = new Vector3(0, mapSiteIndex * 1024 - 512);
        mapSiteIndex++;
        if (visibleMapList.Count == 4)
        {
            visibleMapList[0].SetActive(false);
            // The evicted map is also moved to x = 5000, keeping its y and z, which takes it out
            // of the x = 0 column where maps are stacked.
            visibleMapList[0].transform.localPosition = new Vector3(5000, visibleMapList[0].transform.localPosition.y,
                visibleMapList[0].transform.localPosition.z);
            visibleMapList.RemoveAt(0);
        }
        visibleMapList.Add(tempMap);
        if (GameRoot.instance.platform == PlatForm.windows)
        {
            Debug.Log("最上方地图名：" + tempMap.name);
        }
    }

    /// <summary>
    /// 添加地图
    /// </summary>
    /// <param name="map"></param>
    private static void AddMap(GameObject map)
    {
        // Duplicates are ignored, so mapCount counts the distinct maps added since the last
        // ClearMaps.
        if (mapList.Contains(map)) { return; }
        mapList.Add(map);
        mapCount++;
    }

    /// <summary>
    /// 获取地图路径
    /// </summary>
    private static void GetMapPath()
    {
        // Builds a list of distinct map paths: easyCount from Default, normalCount from Red and
        // hardCount from Green. Each slot gets up to 50 random draws, and a path already in the
        // list is drawn again. Before the last draw, Windows builds log an error, and if all 50
        // draws repeat, that slot is left out. With every count at 1, the result is three paths in
        // that order.
        mapPathList.Clear();
        for (int i = 0; i < easyCount; i++)
        {
            int count = 50;     //重复判断地图路径次数，次数过多则退出
            while (count > 0)
            {
                count--;
                if (count == 0 && GameRoot.instance.platform == PlatForm.windows)
                {
                    Debug.LogError("简单难度地图数量不够");
                }
                string path = ResLoad.LoadMapPath(MapType.Default);
                if (!mapPathList.Contains(path))
                {
                    mapPathList.Add(path);
                    break;
                }
            }
        }
        for (int i = 0; i < normalCount; i++)
        {
            int count = 50;
            while (count > 0)
            {
                count--;
                if (count == 0 && GameRoot.instance.platform == PlatForm.windows)
                {
                    Debug.LogError("普通难度地图数量不够");
                }
                string path = ResLoad.LoadMapPath(MapType.Red);
                if (!mapPathList.Contains(path))
                {
                    mapPathList.Add(path);
                    break;
                }
            }
        }
        for (int i = 0; i < hardCount; i++)
        {
            int count = 50;
            while (count > 0)
            {
                count--;
                if (count == 0 && GameRoot.instance.platform == PlatForm.windows)
                {
                    Debug.LogError("困难难度地图数量不够");
                }
                string path = ResLoad.LoadMapPath(MapType.Green);
                if (!mapPathList.Contains(path))
                {
                    mapPathList.Add(path);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 替换视野内后方的地图
    /// </summary>
    /// <param name="map">地图</param>
    public static void ReplaceNewMap(MapType type, GameObject map)
    {
        // Replaces every map after the given one in visibleMapList, that is, those higher up, and
        // keeps the given map and the ones below it. If the map is not in the list, IndexOf gives
        // -1 and the loop starts at 0, replacing all of them. Each new map must differ from every
        // visible map and takes the old map's position. The old map is hidden and returns to its
        // pool.
        for (int i = visibleMapList.IndexOf(map) + 1; i < visibleMapList.Count; i++)
        {
            GameObject newMap = GetMap(type);
            //防止生成颜色相同的地图
            while (visibleMapList.Contains(newMap))
            {
                newMap = GetMap(type);
            }
            //摆放地图
            newMap.transform.localPosition = visibleMapList[i].transform.localPosition;
            visibleMapList[i].SetActive(false);
            visibleMapList[i] = newMap;
            newMap.SetActive(true);
            newMap.GetComponent<MapCpnt>().HidePowerColors();
        }
    }

    /// <summary>
    /// 随机取出地图
    /// </summary>
    /// <param name="mapList">地图列表</param>
    /// <returns></returns>
    private static GameObject RandomMapFromList(List<GameObject> mapList)
    {
        // Draws random indexes until it finds a map that is not visible. After 51 rejected draws
        // it returns null, as it also does for an empty pool, and Windows builds log the reason.
        // The chosen map is activated before it is returned.
        int count = 50;     //设置检测次数,避免死循环
        if (mapList.Count > 0)
        {
            int index = Random.Range(0, mapList.Count);
            //未生成过地图才可使用
            while (visibleMapList.Contains(mapList[index]))
            {
                index = Random.Range(0, mapList.Count);
                count--;
                if (count < 0)
                {
                    if (GameRoot.instance.platform == PlatForm.windows)
                    {
                        Debug.LogError("地图数量不够");
                    }
                    return null;
                }
            }
            mapList[index].SetActive(true);
            return mapList[index];
        }
        else
        {
            if (GameRoot.instance.platform == PlatForm.windows)
            {
                Debug.LogError("没有该颜色地图");
            }
            return null;
        }
    }
    #endregion
}
