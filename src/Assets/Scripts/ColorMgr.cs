/*
 * Static lookup tables that map background and cube colour enums to Unity colours, filled once by
 * the static constructor the first time ColorMgr is used.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 背景色和方块色的管理
/// </summary>
public class ColorMgr :MonoBehaviour
{
    public static Dictionary<BGColor, Color> bgColorDict = new Dictionary<BGColor, Color>();
    public static Dictionary<CubeColor, Color> cubeColorDict = new Dictionary<CubeColor, Color>();

    static ColorMgr()
    {
        // Each component is a 0–255 value divided by 255 into Unity's 0–1 range, e.g. 26f/255 ≈
        // 0.102. The float literal matters, because integer 26/255 would be 0. Alpha 255f/255 = 1
        // makes every colour fully opaque.
        bgColorDict.Add(BGColor.Default, new Color(26f / 255, 52f / 255, 77f / 255, 255f / 255));
        bgColorDict.Add(BGColor.Red, new Color(17f / 255, 3f / 255, 4f / 255, 255f / 255));
        bgColorDict.Add(BGColor.Yellow, new Color(16f / 255, 13f / 255, 4f / 255, 255f / 255));
        bgColorDict.Add(BGColor.Green, new Color(9f / 255, 34f / 255, 21f / 255, 255f / 255));
        bgColorDict.Add(BGColor.Purple, new Color(17f / 255, 9f / 255, 45f / 255, 255f / 255));
        bgColorDict.Add(BGColor.Blue, new Color(0f / 255, 15f / 255, 42f / 255, 255f / 255));

        // All channels are 1 here, so the default cube colour is pure white.
        cubeColorDict.Add(CubeColor.Default, new Color(255f / 255, 255f / 255, 255f / 255, 255f / 255));
        cubeColorDict.Add(CubeColor.Red, new Color(250f / 255, 20f / 255, 20f / 255, 255f / 255));
        cubeColorDict.Add(CubeColor.Yellow, new Color(246f / 255, 96f / 255, 20f / 255, 255f / 255));
        cubeColorDict.Add(CubeColor.Green, new Color(132f / 255, 255f / 255, 109f / 255, 255f / 255));
        cubeColorDict.Add(CubeColor.Purple, new Color(250f / 255, 70f / 255, 230f / 255, 255f / 255));
        cubeColorDict.Add(CubeColor.Blue, new Color(0f / 255, 114f / 255, 214f / 255, 255f / 255));
    }
}
