using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏控制
/// </summary>
public class GameControl : MonoBehaviour
{
    public static GameControl Instance;

    public bool shooting;
    public int passRow;
    public Vector2 shotPosition;
    public bool revived;
    public int adRewardCount;
    public ArchiveFlag archiveFlag;
    public Transform boxContent;

    public List<TempBall> balls = new List<TempBall>();
    public List<Box2> boxes = new List<Box2>();
    public List<Prop> props = new List<Prop>();

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // A saved round sets passRow; with none, the round starts at row 1 and offers the high score.
        GameData.LoadGameProgress();
        if (passRow == 0)
        {
            passRow = 1;
            if (GameData.MaxScore > 1)
            {
                HighScoreRocket.Open(GameData.MaxScore);
            }
        }
    }

    public void ToHighScore()
    {
        passRow = GameData.MaxScore;
    }

    T Add<T>(string prefab) where T : Component
    {
        GameObject go = PrefabManager.New(prefab);
        go.transform.SetParent(boxContent, false);
        return go.GetComponent<T>();
    }

    public void AddBall(Vector2 position)
    {
        TempBall ball = Add<TempBall>("TempBall");
        ball.transform.localPosition = position;
        balls.Add(ball);
    }

    public Box2 AddBox(int x, int hp)
    {
        Box2 box = Add<Box2>("Box2");
        box.X = x;
        box.Y = passRow;
        box.maxHP = hp;
        box.hp = hp;
        box.RefreshUI();
        boxes.Add(box);
        return box;
    }

    public void AddProp(int x, Prop.PropType type)
    {
        Prop prop = Add<Prop>("Prop");
        prop.X = x;
        prop.Y = passRow;
        prop.propType = type;
        props.Add(prop);
    }

    public void AddArchiveFlag(int y)
    {
        archiveFlag = Add<ArchiveFlag>("ArchiveFlag");
        archiveFlag.Y = y;
    }
}
