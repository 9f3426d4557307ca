/*
 * Static helpers that load assets from Unity's Resources folders. For prefabs, they spawn a copy
 * under GameRoot's transform through ResetTransform, which reparents the copy, zeroes z and resets
 * its scale to one. Level loading runs as a pipeline. LoadMapPathListByType or LoadMapPath picks a
 * resource path for a MapType. LoadMap then parses that text asset with ParseMap, builds each cube
 * from CubeManager's cache and wires the cubes into a MapCpnt. LoadMapFromInfo and ParseMapInfo
 * are a lighter variant: they build only the cube layout under a parent the caller passes, with no
 * group digit and no event wiring.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ResLoad
{
    /// <summary>
    /// Returns the prefab asset itself without instantiating it. The result is null when no prefab
    /// of that name exists under Prefab/Wall.
    /// </summary>
    public static GameObject LoadCubeCache(string cubeName)
    {
        string path = "Prefab/Wall/";
        GameObject cube = Resources.Load<GameObject>(path + cubeName);

        return cube;
    }

    public static GameObject LoadRole(string roleName)
    {
        string path = "Prefab/Role/";
        GameObject rolePrefab = Resources.Load<GameObject>(path + roleName);
        GameObject role = GameObject.Instantiate(rolePrefab);
        ResetTransform(role.transform, GameRoot.instance.transform, Vector2.zero);
        // This runs after ResetTransform, so it replaces the unit scale; the z component becomes
        // 0.
        role.transform.localScale = new Vector3(102f, 102f, 0f);
        // Instantiate adds (Clone) to the name, so it is set back to the plain resource name. The
        // other loaders do the same.
        role.name = roleName;
        return role;
    }

    public static GameObject LoadToturial(string name)
    {
        string path = "Prefab/Toturial/";
        GameObject prefab = Resources.Load<GameObject>(path + name);
        GameObject toturial = GameObject.Instantiate(prefab);
        ResetTransform(toturial.transform, GameRoot.instance.transform, Vector2.zero);
        toturial.name = name;
        return toturial;
    }

    public static GameObject LoadScene(string sceneName)
    {
        string path = "Prefab/Scene/";
        GameObject scenePrefab = Resources.Load<GameObject>(path + sceneName);
        GameObject scene = GameObject.Instantiate(scenePrefab);
        ResetTransform(scene.transform, GameRoot.instance.transform, Vector2.zero);
        scene.name = sceneName;
        return scene;
    }



    public static AudioClip LoadSound(string name)
    {
        string path = "Sound/";
        AudioClip clip = GameObject.Instantiate(Resources.Load<AudioClip>(path + name));
        clip.name = name;
        return clip;
    }

    public static GameObject LoadLogo(string logoName)
    {
        string path = "Prefab/Logo/";
        GameObject logoPrefab = Resources.Load<GameObject>(path + logoName);
        GameObject logo = GameObject.Instantiate(logoPrefab);
        ResetTransform(logo.transform, GameRoot.instance.transform, Vector2.zero);
        logo.name = logoName;
        return logo;
    }

    public static GameObject LoadBG(string bgName)
    {
        string path = "Prefab/BG/";
        GameObject bgPrefab = Resources.Load<GameObject>(path + bgName);
        GameObject bg = GameObject.Instantiate(bgPrefab);
        ResetTransform(bg.transform, GameRoot.instance.transform, Vector2.zero);
        bg.name = bgName;
        return bg;
    }

    /// <summary>
    /// Lists the resource path of every level text asset in the folder for type, skipping the
    /// WeightMap asset that LoadMapPath reads. Each entry is the folder plus the asset name, e.g.
    /// Level/Red/ and an asset named L1 give Level/Red/L1, which LoadMap accepts.
    /// </summary>
    public static List<string> LoadMapPathListByType(MapType type)
    {
        List<string> list = new List<string>();
        string path = string.Empty;
        switch (type)
        {
            case MapType.Default:
                path = "Level/Default/";
                break;
            case MapType.Red:
                path = "Level/Red/";
                break;
            case MapType.Green:
                path = "Level/Green/";
                break;
            case MapType.Purple:
                path = "Level/Purple/";
                break;
            case MapType.Yellow:
                path = "Level/Yellow/";
                break;
            case MapType.Blue:
                path = "Level/Blue/";
                break;
            default:
                break;
        }
        TextAsset[] lvs = Resources.LoadAll<TextAsset>(path);
        for (int i = 0; i < lvs.Length; i++)
        {
            if (lvs[i].name == "WeightMap")
            {
                continue;
            }
            list.Add(path + lvs[i].name);
        }
        return list;
    }

    /// <summary>
    /// Picks one level by weighted random choice from the folder's WeightMap text. Each line, split
    /// on carriage return, holds tab-separated fields: an integer weight, then one or more level
    /// names.
    /// </summary>
    public static string LoadMapPath(MapType type)
    {
        string path = string.Empty;
        switch (type)
        {
            case MapType.Default:
                path = "Level/Default/";
                break;
            case MapType.Red:
                path = "Level/Red/";
                break;
            case MapType.Green:
                path = "Level/Green/";
                break;
            case MapType.Purple:
                path = "Level/Purple/";
                break;
            case MapType.Yellow:
                path = "Level/Yellow/";
                break;
            case MapType.Blue:
                path = "Level/Blue/";
                break;
            default:
                break;
        }
        string weightMap = Resources.Load<TextAsset>(path + "WeightMap").text;
        string[] maps = weightMap.Split('\r');
        int weight = 0;
        string mapName = string.Empty;
        // This is rejection sampling. A random line is drawn and kept only if its weight exceeds a
        // random number in 0..1000. A line of weight 250 passes about a quarter of the draws, a
        // weight of 1000 or more always passes, and a weight of 0 or less never does. The loop
        // repeats until some line passes.
        while (true)
        {
            int randomIndex = UnityEngine.Random.Range(0, maps.Length);
            string[] map = maps[randomIndex].Split('\t');
            // int.Parse accepts leading whitespace by default, so a newline left at the start of a
            // line after splitting CRLF text on the carriage return does not break parsing.
            weight = int.Parse(map[0]);
            if (weight > UnityEngine.Random.value * 1000)
            {
                // Random.Range with int bounds excludes the maximum, so this picks evenly among
                // fields 1 to map.Length - 1 and never the weight field.
                mapName = map[UnityEngine.Random.Range(1, map.Length)];
                break;
            }
        }
        return path + mapName;
    }

    /// <summary>
    /// Builds a playable map from the level asset at path. A new empty object gets a MapCpnt whose
    /// handlers subscribe to GameRoot's mode, instant-color and wall-scale events.
    /// </summary>
    public static GameObject LoadMap(string path)
    {
        GameObject map = new GameObject();
        MapCpnt mapCpnt = map.AddComponent<MapCpnt>();
        GameRoot.instance.ChangeModeEvt += mapCpnt.ChangeMode;
        GameRoot.instance.MapChangeColorInstantly += mapCpnt.ChangeModeInstantly;
        GameRoot.instance.ResetWallScaleEvt += mapCpnt.ResetWallScale;
        List<CubeInfo> list = ParseMap(path);
        // The object takes the last path segment as its name, e.g. Level/Red/L1 becomes L1.
        map.name = path.Substring(path.LastIndexOf('/') + 1);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].type == CubeType.None)
            {
                continue;
            }
            GameObject cube = null;
            // The prefab is first cached under its CubeManager name, then a fresh copy of the
            // cached object is made for this cell.
            CubeManager.AddCacheCube(CubeManager.cubeTypeDict[list[i].type]);
            cube = GameObject.Instantiate<GameObject>(CubeManager.GetCacheCube(CubeManager.cubeTypeDict[list[i].type]));
            if (cube != null)
            {
                // Unlike LoadMapFromInfo, this skips ResetTransform, so each cube keeps the scale
                // of the cached object.
                cube.transform.SetParent(map.transform);
                cube.transform.localPosition = list[i].localPosition;
                cube.GetComponent<CubeCpnt>().group = list[i].group;
                // The type is read from the spawned cube's CubeCpnt, not from the parsed CubeInfo.
                // Walls and flower walls join the MapCpnt color delegates (walls also the scale
                // delegate), and the other power cubes go into the matching MapCpnt list.
                switch (cube.GetComponent<CubeCpnt>().type)
                {
                    case CubeType.Wall:
                        mapCpnt.ChangeColor += cube.GetComponent<WallCpnt>().ChangeColor;
                        mapCpnt.ChangeColorInstantly += cube.GetComponent<WallCpnt>().ChangeColorInstantly;
                        mapCpnt.ResetScale += cube.GetComponent<WallCpnt>().ResetScale;
                        break;
                    case CubeType.PowerColor:
                        mapCpnt.powerColors.Add(cube.GetComponent<PowerColorCpnt>());
                        break;
                    case CubeType.PowerDownDoor:
                        mapCpnt.doors.Add(cube.GetComponent<PowerDownDoorCpnt>());
                        break;
                    case CubeType.PowerDownDoorKey:
                        mapCpnt.keys.Add(cube.GetComponent<PowerDownDoorKeyCpnt>());
                        break;
                    case CubeType.PowerDownBlockInstant:
                        mapCpnt.instantBlocks.Add(cube.GetComponent<PowerDownBlockInstant>());
                        break;
                    case CubeType.PowerDownBlockInstantTrigger:
                        mapCpnt.instantBlockTriggers.Add(cube.GetComponent<PowerDownBlockInstantTrigger>());
                        break;
                    case CubeType.PowerDownBlockContinuely:
                        mapCpnt.continuelyBlocks.Add(cube.GetComponent<PowerDownBlockContinuely>());
                        break;
                    case CubeType.PowerDownBlockContinuelyTriger:
                        mapCpnt.continuelyBlockTriggers.Add(cube.GetComponent<PowerDownBlockContinuelyTriger>());
                        break;
                    case CubeType.PowerVortex:
                        mapCpnt.vortex_in.Add(cube.GetComponent<PowerDownVortex>());
                        break;
                    case CubeType.PowerVortexAnticolckwise:
                        mapCpnt.vortex_out.Add(cube.GetComponent<PowerDownVortex>());
                        break;
                    case CubeType.PowerUpFlowerLight:
                        // Only one flower light is held; if a map has several, the last one parsed
                        // is kept.
                        mapCpnt.flowerLight = cube.GetComponent<PowerUpFlowerLight>();
                        break;
                    case CubeType.PowerUpFlowerWall:
                        mapCpnt.flowerWalls.Add(cube.GetComponent<PowerUpFlowerWall>());
                        mapCpnt.ChangeColor += cube.GetComponent<PowerUpFlowerWall>().ChangeColor;
                        mapCpnt.ChangeColorInstantly += cube.GetComponent<PowerUpFlowerWall>().ChangeColorInstantly;
                        break;
                    default:
                        break;
                }
            }
        }
        // The finished map goes under GameRoot at local x 5000, with its scale reset to one.
        ResetTransform(map.transform, GameRoot.instance.transform, new Vector2(5000f, 0f));
        return map;
    }

    /// <summary>
    /// Entries in the level text are separated by |. The piece after the final | is ignored, so the
    /// text is expected to end with one.
    /// </summary>
    private static List<CubeInfo> ParseMap(string path)
    {
        List<CubeInfo> cubes = new List<CubeInfo>();
        string[] allCube = Resources.Load<TextAsset>(path).text.Split('|');
        for (int i = 0; i < allCube.Length - 1; i++)
        {
            CubeInfo cube = new CubeInfo();
            string[] cubeInfo = allCube[i].Split('&');
            // The part before & has its first and last character removed, then is split on a comma
            // into x and y.
            string[] localPosition = cubeInfo[0].Substring(1, cubeInfo[0].Length - 2).Split(',');
            float x = float.Parse(localPosition[0]);
            float y = float.Parse(localPosition[1]);
            cube.localPosition = new Vector2(x, y);
			// The part after & is a one-digit group followed by the CubeType number, e.g. 312
			// gives type 12 and group 3.
			cube.type = (CubeType)int.Parse(cubeInfo[1].Substring(1));
			cube.group = int.Parse(cubeInfo[1].Substring(0, 1));
            cubes.Add(cube);
        }
        return cubes;
    }

    /// <summary>
    /// Spawns a cube layout from Level/ plus mapName at the origin of parent, with no MapCpnt and
    /// no event wiring. ResetTransform gives each cube its parsed local position and unit scale.
    /// </summary>
    public static GameObject LoadMapFromInfo(string mapName, GameObject parent)
    {
        GameObject map = new GameObject();
        List<CubeInfo> list = ParseMapInfo(mapName);
        map.name = mapName;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].type == CubeType.None)
            {
                continue;
            }
            GameObject cube = null;
            CubeManager.AddCacheCube(CubeManager.cubeTypeDict[list[i].type]);
            cube = GameObject.Instantiate<GameObject>(CubeManager.GetCacheCube(CubeManager.cubeTypeDict[list[i].type]));
            if (cube != null)
            {
                ResetTransform(cube.transform, map.transform, list[i].localPosition);
            }
        }
        ResetTransform(map.transform, parent.transform, Vector2.zero);
        return map;
    }

    /// <summary>
    /// Same entry format as ParseMap, except the part after &amp; is the whole CubeType number with
    /// no leading group digit.
    /// </summary>
    private static List<CubeInfo> ParseMapInfo(string mapName)
    {
        string path = "Level/" + mapName;
        List<CubeInfo> cubes = new List<CubeInfo>();
        string[] allCube = Resources.Load<TextAsset>(path).text.Split('|');
        for (int i = 0; i < allCube.Length - 1; i++)
        {
            CubeInfo cube = new CubeInfo();
            string[] cubeInfo = allCube[i].Split('&');
            string[] localPosition = cubeInfo[0].Substring(1, cubeInfo[0].Length - 2).Split(',');
            float x = float.Parse(localPosition[0]);
            float y = float.Parse(localPosition[1]);
            cube.localPosition = new Vector2(x, y);
            cube.type = (CubeType)int.Parse(cubeInfo[1]);
            cubes.Add(cube);
        }
        return cubes;
    }



    /// <summary>
    /// Local position and scale are written after SetParent, so they hold no matter where the child
    /// sat in the world before.
    /// </summary>
    static void ResetTransform(Transform child, Transform parent, Vector2 position)
    {
        child.SetParent(parent);
        child.localPosition = new Vector3(position.x, position.y, 0);
        child.localScale = Vector3.one;
    }
}
