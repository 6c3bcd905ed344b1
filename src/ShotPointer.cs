/*
 * Resizes a pointer grid from a shot strength value.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 击球点指示器
/// </summary>
public class ShotPointer : MonoBehaviour
{
    public GridLayoutGroup gridLayoutGroup;


    float maxStrength = 1;


    public ShotPointer()
    {

    }

    /// <summary>
    /// 力度
    /// </summary>
    /// <param name="k"></param>
    public void Set(float k)
    {
        // Linear blend: k=0 gives cell size 13 and y spacing 17.8, k=1 gives 28 and 43.3, and
        // k=0.5 gives 20.5 and 30.55.
        gridLayoutGroup.cellSize = Vector2.one * (13 + (28 - 13) * k);
        gridLayoutGroup.spacing = Vector2.up * (17.8f + (43.3f - 17.8f) * k);
    }
}
