/*
 * Repaints the camera's background sprite with the shared GameRoot.bgColor every frame.
 * ChangeColorInstantly first sets that shared colour from the current mode, matched to a BGColor
 * by name.
 */
using UnityEngine;

/// <summary>
/// 摄像机下的背景，显示GameRoot.bgColor
/// </summary>
public class BGCpnt : MonoBehaviour
{
    private SpriteRenderer sprite;

    void Awake()
    {
        sprite = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        sprite.color = GameRoot.instance.bgColor;
    }

    //立即切换到当前模式的背景色
    public void ChangeColorInstantly()
    {
        BGColor color;
        // Initial and Test have no BGColor member of that name, so in those modes bgColor stays as
        // it was.
        if (System.Enum.TryParse(GameRoot.instance.gameMode.ToString(), out color))
        {
            GameRoot.instance.bgColor = ColorMgr.bgColorDict[color];
        }
        sprite.color = GameRoot.instance.bgColor;
    }
}
