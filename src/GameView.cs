using UnityEngine;

/// <summary>
/// 游戏页
/// </summary>
public class GameView : View<GameView>
{
}
