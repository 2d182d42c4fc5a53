/*
 * Fires a lightning bolt from StartPosition to the object named 敌人 at timed intervals and applies
 * its damage. Update counts down an interval chosen by whether the player is using a skill. When
 * the interval elapses, the LineRenderer is shown and a new jagged path is drawn every frame for
 * 0.5 s. Then 雷霆道宝伤害计算 hits the enemy once, the timers reset and the line is hidden. Damage uses
 * the same crit, spread and lifesteal rules as the sword hits, multiplied by 雷霆增幅倍率.
 */
using System.Collections.Generic;
using UnityEngine;
public class 雷霆道宝攻击 : MonoBehaviour
{
    public static 雷霆道宝攻击 接口;
    public Transform EndPostion; //路径终点
    public Transform StartPosition;  //路径起点
    public float yOffset;   //终点Y轴的偏移量
    public float detail = 1f; //细节判断
    public float displacement = 15; //初始偏移量大小
    public float 雷霆攻击间隔 = 3;
    public float 雷霆神通攻击间隔 = 0.5f;
    public float 雷霆攻击持续 = 0.5f;
    private LineRenderer _lineRender; //画线渲染器
    private List<Vector3> _linePosList; //锯齿点位置列表
    public AudioSource 雷霆音效;
    public bool 是否暴击;
    public bool 刷新攻击间隔;
    void Awake()
    {
        接口 = this;
        // The target is looked up only once. If it is later destroyed, the null check in 雷霆攻击效果
        // leaves the end point at the origin plus yOffset.
        EndPostion = GameObject.Find("敌人").transform;
        雷霆音效 = GetComponent<AudioSource>();
        _lineRender = GetComponent<LineRenderer>();
        _linePosList = new List<Vector3>();
    }
    void 雷霆攻击效果()
    {
        if (Time.timeScale == 0) return;    //游戏暂停了
        _linePosList.Clear();    //先清空
        Vector3 startPos = Vector3.zero;     //初始点
        Vector3 destPos = Vector3.zero;      //终点
        if (EndPostion != null)  //有结束点
        {
            destPos = EndPostion.position + Vector3.up * yOffset;   //终点需要上抛一下
        }
        if (StartPosition != null)
        {
            startPos = StartPosition.position + Vector3.up * yOffset;   //起点需要上抛一下
        }
        // With displacement 15 and detail 1, the range halves 15, 7.5, 3.75, 1.875, 0.9375, so the
        // recursion splits four times into 16 segments. Their 16 start points plus the end point
        // give 17 vertices.
        CollectLinPos(startPos, destPos, displacement);  //收集锯齿线节点
        _linePosList.Add(destPos); //添加终点
        _lineRender.SetVertexCount(_linePosList.Count);   //设置节点个数为锯齿点个数
        for (int i = 0, len = _linePosList.Count; i < len; i++)   //遍历所有节点
        {
            _lineRender.SetPosition(i, _linePosList[i]);   //设置节点位置
        }
    }
    /// <summary>
    /// Each call splits the segment at a jittered midpoint and recurses on the left half, then the
    /// right half. Leaf start points are therefore appended in order from start to end, and the end
    /// point is never added here.
    /// </summary>
    private void CollectLinPos(Vector3 startPos, Vector3 destPos, float displace)
    {
        if (displace < detail)   //如果滑动范围小于 细节判断范围
        {
            _linePosList.Add(startPos);  //添加该节点
            return;
        }
        float midX = (startPos.x + destPos.x) / 2;   //平均值作为中节点坐标
        float midY = (startPos.y + destPos.y) / 2;
        float midZ = (startPos.z + destPos.z) / 2;
        //加入偏移量，范围-0.5f*displace到0.5f*displace，产生随机效果
        midX += (float)(UnityEngine.Random.value - 0.5) * displace;
        midY += (float)(UnityEngine.Random.value - 0.5) * displace;
        midZ += (float)(UnityEngine.Random.value - 0.5) * displace;
        Vector3 midPos = new Vector3(midX, midY, midZ);   //中节点坐标
        CollectLinPos(startPos, midPos, displace / 2);    //递归坐上侧
        CollectLinPos(midPos, destPos, displace / 2);    //递归坐下侧
    }
    public void 雷霆道宝伤害计算()
    {
        // i runs 1..99 because the int max is exclusive; the strike is a crit when i is at most
        // 金蝉羽翼.
        int i = Random.Range(1, 100);
        float Sx = Random.Range(游戏战斗场景脚本.接口.伤害稳定, 1.3f);
        if (i <= 游戏战斗场景脚本.接口.金蝉羽翼) 是否暴击 = true; else 是否暴击 = false;
        if (游戏战斗场景脚本.接口.玩家是否使用技能)
        {
            雷霆音效.Play();
            if (敌人属性和AI脚本.接口.近程敌人1[0] >= 0 && 是否暴击)
            {
                // A skill strike deals eight times the normal amount. With 雷霆增幅倍率 5, 攻杀 10, 加成 1,
                // Sx 1 and no crit, one strike deals 10*1*1*8*5 = 400.
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 游戏战斗场景脚本.接口.玩家攻杀加成 * 游戏战斗场景脚本.接口.暴击伤害 * Sx*8*游戏战斗场景脚本.接口.雷霆增幅倍率;
                if (游戏战斗场景脚本.接口.吸血伤害 != 0)
                {
                    游戏战斗场景脚本.接口.玩家体魄 += 游戏战斗场景脚本.接口.玩家攻杀 * 游戏战斗场景脚本.接口.玩家攻杀加成 * 游戏战斗场景脚本.接口.暴击伤害 * 游戏战斗场景脚本.接口.吸血伤害 * Sx * 8 * 游戏战斗场景脚本.接口.雷霆增幅倍率;
                }
            }
            else if (敌人属性和AI脚本.接口.近程敌人1[0] >= 0)
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 游戏战斗场景脚本.接口.玩家攻杀加成 * Sx*8* 游戏战斗场景脚本.接口.雷霆增幅倍率;
                if (游戏战斗场景脚本.接口.吸血伤害 != 0)
                {
                    游戏战斗场景脚本.接口.玩家体魄 += 游戏战斗场景脚本.接口.玩家攻杀 * 游戏战斗场景脚本.接口.玩家攻杀加成 * 游戏战斗场景脚本.接口.吸血伤害 * Sx * 8 * 游戏战斗场景脚本.接口.雷霆增幅倍率;
                }
            }
        }
        else if (!游戏战斗场景脚本.接口.玩家是否使用技能)
        {
            雷霆音效.Play();
            if (敌人属性和AI脚本.接口.近程敌人1[0] >= 0 && 是否暴击)
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 游戏战斗场景脚本.接口.玩家攻杀加成 * 游戏战斗场景脚本.接口.暴击伤害 * Sx* 游戏战斗场景脚本.接口.雷霆增幅倍率;
                if (游戏战斗场景脚本.接口.吸血伤害 != 0)
                {
                    游戏战斗场景脚本.接口.玩家体魄 += 游戏战斗场景脚本.接口.玩家攻杀 * 游戏战斗场景脚本.接口.玩家攻杀加成 * 游戏战斗场景脚本.接口.暴击伤害 * 游戏战斗场景脚本.接口.吸血伤害 * Sx * 游戏战斗场景脚本.接口.雷霆增幅倍率;
                }
            }
            else if (敌人属性和AI脚本.接口.近程敌人1[0] >= 0&&!是否暴击)
            {
                敌人属性和AI脚本.接口.近程敌人1[0] -= 游戏战斗场景脚本.接口.玩家攻杀 * 游戏战斗场景脚本.接口.玩家攻杀加成 * Sx* 游戏战斗场景脚本.接口.雷霆增幅倍率;
                if (游戏战斗场景脚本.接口.吸血伤害 != 0)
                {
                    游戏战斗场景脚本.接口.玩家体魄 += 游戏战斗场景脚本.接口.玩家攻杀 * 游戏战斗场景脚本.接口.玩家攻杀加成 * 游戏战斗场景脚本.接口.吸血伤害 * Sx * 游戏战斗场景脚本.接口.雷霆增幅倍率;
                }
            }
        }
    }
    public void Update()
    {
        // Both branches share 雷霆攻击持续, so switching mode mid-strike continues the same 0.5 s
        // countdown.
        if (游戏战斗场景脚本.接口.玩家是否使用技能)
        {
            雷霆神通攻击间隔 -= Time.deltaTime;
            if (雷霆神通攻击间隔 <= 0)
            {
                _lineRender.enabled = true;
                雷霆攻击效果();
                // The bolt shape is regenerated every frame of the strike, but damage is applied
                // only once, at its end.
                雷霆攻击持续 -= Time.deltaTime;
                if (雷霆攻击持续 <= 0)
                {
                    雷霆道宝伤害计算();
                    雷霆神通攻击间隔 = 0.5f;
                    雷霆攻击持续 = 0.5f;
                    _lineRender.enabled = false;
                }
            }
        }
        else if (!游戏战斗场景脚本.接口.玩家是否使用技能)
        {
            雷霆攻击间隔 -= Time.deltaTime;
            if (雷霆攻击间隔 <= 0)
            {
                _lineRender.enabled = true;
                雷霆攻击效果();
                雷霆攻击持续 -= Time.deltaTime;
                if (雷霆攻击持续 <= 0)
                {
                    刷新攻击间隔 = true;
                    雷霆道宝伤害计算();
                    // The interval shrinks with attack speed and has a floor of 1.2 s: speed 10
                    // gives 2 s, and speed 20 gives 1 s, which is raised to 1.2 s.
                    雷霆攻击间隔 = 3 - 游戏战斗场景脚本.接口.玩家攻击速度 / 10;
                    if (雷霆攻击间隔 <= 1.2f)
                    {
                        雷霆攻击间隔 = 1.2f;
                    }
                    雷霆攻击持续 = 0.5f;
                    _lineRender.enabled = false;
                }
            }
        }
    }
}
