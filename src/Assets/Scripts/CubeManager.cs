/*
 * Keeps a name for each cube type, a name-keyed cache of loaded cube objects, and per-type visible
 * and hidden pools. Init registers every type with empty lists. CreateCube only reactivates a cube
 * from the hidden pool and returns null when none is waiting. RemoveCube is the only method here
 * that fills the hidden pool: it moves a cube back, detaches it and deactivates it.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 方块管理器，对地图创建的方块进行管理，进行销毁和分配
/// </summary>
public class CubeManager
{
    /// <summary>
    /// Note that CubeType.PowerVortex is registered under the name "PowerDownVortex", which differs
    /// from its enum name.
    /// </summary>
    public static Dictionary<CubeType, string> cubeTypeDict = new Dictionary<CubeType, string>();
    private static Dictionary<string, GameObject> cubeDict = new Dictionary<string, GameObject>();
    private static Dictionary<CubeType, List<GameObject>> visibleCubePool = new Dictionary<CubeType, List<GameObject>>();
    private static Dictionary<CubeType, List<GameObject>> hiddenCubePool = new Dictionary<CubeType, List<GameObject>>();

    public static void Init()
    {
        AddToCubePool(CubeType.Wall, "Wall");
        AddToCubePool(CubeType.PowerColor, "PowerColor"); 
        AddToCubePool(CubeType.PowerDownDoor, "PowerDownDoor");
        AddToCubePool(CubeType.PowerDownDoorKey, "PowerDownDoorKey");
        AddToCubePool(CubeType.PowerDownBlockInstant, "PowerDownBlockInstant");
        AddToCubePool(CubeType.PowerDownBlockInstantTrigger, "PowerDownBlockInstantTrigger");
        AddToCubePool(CubeType.PowerDownBlockContinuely, "PowerDownBlockContinuely");
        AddToCubePool(CubeType.PowerDownBlockContinuelyTriger, "PowerDownBlockContinuelyTriger");
        AddToCubePool(CubeType.PowerVortex, "PowerDownVortex");
        AddToCubePool(CubeType.PowerVortexAnticolckwise, "PowerVortexAnticolckwise");
        AddToCubePool(CubeType.PowerUpFlowerWall, "PowerUpFlowerWall");
        AddToCubePool(CubeType.PowerUpFlowerLight, "PowerUpFlowerLight");
        AddToCubePool(CubeType.PowerDownBlockLaserWhite, "PowerDownBlockLaserWhite");
        AddToCubePool(CubeType.PowerDownBlockLaserBlack, "PowerDownBlockLaserBlack");
    }

    public static GameObject CreateCube(CubeType type)
    {
        GameObject cube = null;
        // An unregistered type or an empty hidden list yields null rather than an exception; the
        // oldest returned cube (index 0) is reused first.
        if (hiddenCubePool.ContainsKey(type) && hiddenCubePool[type].Count > 0)
        {
            cube = hiddenCubePool[type][0];
            visibleCubePool[type].Add(cube);
            hiddenCubePool[type].RemoveAt(0);
            cube.SetActive(true);
        }
        return cube;
    }

    public static void RemoveCube(GameObject cube)
    {
        // The cube needs a CubeCpnt whose type was registered in Init, or the lookups throw.
        CubeType type = cube.GetComponent<CubeCpnt>().type;
        hiddenCubePool[type].Add(cube);
        visibleCubePool[type].Remove(cube);
        // Once detached, destroying the former parent no longer destroys this pooled cube.
        cube.transform.SetParent(null);
        cube.SetActive(false);
    }

    public static void AddCacheCube(string cubeName)
    {
        // Each name is loaded through ResLoad at most once; later calls for the same name do
        // nothing.
        if (!cubeDict.ContainsKey(cubeName))
        {
            GameObject item = ResLoad.LoadCubeCache(cubeName);
            cubeDict.Add(cubeName, item);
        }
    }

    public static GameObject GetCacheCube(string cubeName)
    {
        if (cubeDict.ContainsKey(cubeName))
        {
            return cubeDict[cubeName];
        }
        return null;
    }

    private static void AddToCubePool(CubeType type, string name)
    {
        // Dictionary.Add throws on a repeated type, so Init can run only once.
        cubeTypeDict.Add(type, name);
        visibleCubePool.Add(type, new List<GameObject>());
        hiddenCubePool.Add(type, new List<GameObject>());
    }
}
