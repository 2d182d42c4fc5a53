/*
 * Copies a nightmare-mode run between PlayerPrefs and two shared instances: the stats, shop prices
 * and orb levels on 游戏战斗场景脚本.接口, and the three values in 敌人属性和AI脚本.接口.近程敌人1. 玩家噩梦模式存档 writes each
 * field under a key and 玩家噩梦模式读档 reads the same keys back into the same fields, so a key renamed
 * on only one side loses that value. Both methods need those two 接口 statics to have been set by
 * their scripts' Start first, or the first access throws.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class 游戏存档:MonoBehaviour{

//游戏存档和读档
    public static 游戏存档 接口;

    void Start()
    {
        // Publishes this instance through the static 接口; with more than one instance, the last to
        // run Start wins.
        接口 = this;
    }

    //单词存档和读档
    public void 玩家噩梦模式读档()
    {
        //游戏底盘数据
        游戏战斗场景脚本.接口.玩家最大体魄 = PlayerPrefs.GetFloat("噩梦玩家最大体魄");//游戏战斗系统脚本里面的
        // PlayerPrefs.GetFloat and GetInt return 0 for a key that was never written, so loading
        // before any save sets these stats, the level number and the monster values to 0.
        游戏战斗场景脚本.接口.玩家最大灵力 = PlayerPrefs.GetFloat("噩梦玩家最大灵力");
        游戏战斗场景脚本.接口.玩家攻杀 = PlayerPrefs.GetFloat("噩梦玩家最大攻杀");
        游戏战斗场景脚本.接口.玩家攻击速度 = PlayerPrefs.GetFloat("噩梦玩家最大攻速");
        游戏战斗场景脚本.接口.玩家灵气 = PlayerPrefs.GetFloat("噩梦玩家最大灵气");
        游戏战斗场景脚本.接口.玩家拥有飞剑数 = PlayerPrefs.GetFloat("噩梦玩家最大飞剑数");
        游戏战斗场景脚本.接口.红色防御次数 = PlayerPrefs.GetFloat("噩梦玩家最大红色防御");
        游戏战斗场景脚本.接口.玩家拥有道源数 = PlayerPrefs.GetFloat("噩梦玩家最大道源数");
        游戏战斗场景脚本.接口.玩家拥有灵珠数 = PlayerPrefs.GetFloat("噩梦玩家最大灵珠数");
        游戏战斗场景脚本.接口.玩家减伤次数 = PlayerPrefs.GetFloat("噩梦玩家减伤次数");
        游戏战斗场景脚本.接口.金色防御次数 = PlayerPrefs.GetFloat("噩梦玩家最大金色防御");
        游戏战斗场景脚本.接口.黑色防御次数 = PlayerPrefs.GetFloat("噩梦玩家最大黑色防御");
        游戏战斗场景脚本.接口.玩家攻杀加成 = PlayerPrefs.GetFloat("噩梦玩家最大攻击加成");
        // The level number is written with SetInt and read with GetInt; both sides have to keep
        // the same type for the value to come back.
        游戏战斗场景脚本.接口.关卡编号 = PlayerPrefs.GetInt("噩梦玩家最大关卡数");

        // Writes into the shared array in place, so whatever reads 近程敌人1 sees the loaded values,
        // including index 2, the attack that the damage script subtracts from 玩家体魄.
        敌人属性和AI脚本.接口.近程敌人1[0] = PlayerPrefs.GetFloat("噩梦怪物当前血量");
        敌人属性和AI脚本.接口.近程敌人1[1] = PlayerPrefs.GetFloat("噩梦怪物最大血量");
        敌人属性和AI脚本.接口.近程敌人1[2] = PlayerPrefs.GetFloat("噩梦怪物攻击");

        // Keeps the skin value that is already stored, as the save does.
        PlayerPrefs.SetString("玩家选择皮肤", PlayerPrefs.GetString("玩家选择皮肤"));//玩家选择的皮肤

        // Shop prices and, below, orb levels use plain keys without the 噩梦 prefix that the keys
        // above carry.
        游戏战斗场景脚本.接口.商品1价格 = PlayerPrefs.GetFloat("商品1价格");
        游戏战斗场景脚本.接口.商品2价格 = PlayerPrefs.GetFloat("商品2价格");
        游戏战斗场景脚本.接口.商品3价格 = PlayerPrefs.GetFloat("商品3价格");
        游戏战斗场景脚本.接口.商品4价格 = PlayerPrefs.GetFloat("商品4价格");
        游戏战斗场景脚本.接口.商品5价格 = PlayerPrefs.GetFloat("商品5价格");
        游戏战斗场景脚本.接口.商品6价格 = PlayerPrefs.GetFloat("商品6价格");
        游戏战斗场景脚本.接口.商品7价格 = PlayerPrefs.GetFloat("商品7价格");
        游戏战斗场景脚本.接口.商品8价格 = PlayerPrefs.GetFloat("商品8价格");
        游戏战斗场景脚本.接口.商品9价格 = PlayerPrefs.GetFloat("商品9价格");
        游戏战斗场景脚本.接口.商品10价格 = PlayerPrefs.GetFloat("商品10价格");
        游戏战斗场景脚本.接口.被击灵珠价格 = PlayerPrefs.GetFloat("被击灵珠价格");
        游戏战斗场景脚本.接口.暴击灵珠价格 = PlayerPrefs.GetFloat("暴击灵珠价格");
        游戏战斗场景脚本.接口.稳定灵珠价格 = PlayerPrefs.GetFloat("稳定灵珠价格");
        游戏战斗场景脚本.接口.吸血灵珠价格 = PlayerPrefs.GetFloat("吸血灵珠价格");
        游戏战斗场景脚本.接口.减伤灵珠价格 = PlayerPrefs.GetFloat("减伤灵珠价格");
        游戏战斗场景脚本.接口.体魄灵珠价格 = PlayerPrefs.GetFloat("体魄灵珠价格");
        游戏战斗场景脚本.接口.战神灵珠价格 = PlayerPrefs.GetFloat("战神灵珠价格");
        游戏战斗场景脚本.接口.本源灵珠价格 = PlayerPrefs.GetFloat("本源灵珠价格");
        游戏战斗场景脚本.接口.金蝉灵珠价格 = PlayerPrefs.GetFloat("金蝉灵珠价格");
        游戏战斗场景脚本.接口.轮回灵珠价格 = PlayerPrefs.GetFloat("轮回灵珠价格");
        游戏战斗场景脚本.接口.被击灵珠等级 = PlayerPrefs.GetFloat("被击灵珠等级");
        游戏战斗场景脚本.接口.暴击灵珠等级 = PlayerPrefs.GetFloat("暴击灵珠等级");
        游戏战斗场景脚本.接口.稳定灵珠等级 = PlayerPrefs.GetFloat("稳定灵珠等级");
        游戏战斗场景脚本.接口.吸血灵珠等级 = PlayerPrefs.GetFloat("吸血灵珠等级");
        游戏战斗场景脚本.接口.减伤灵珠等级 = PlayerPrefs.GetFloat("减伤灵珠等级");
        游戏战斗场景脚本.接口.体魄灵珠等级 = PlayerPrefs.GetFloat("体魄灵珠等级");
        游戏战斗场景脚本.接口.战神灵珠等级 = PlayerPrefs.GetFloat("战神灵珠等级");
        游戏战斗场景脚本.接口.本源灵珠等级 = PlayerPrefs.GetFloat("本源灵珠等级");
        游戏战斗场景脚本.接口.金蝉灵珠等级 = PlayerPrefs.GetFloat("金蝉灵珠等级");
        游戏战斗场景脚本.接口.轮回灵珠等级 = PlayerPrefs.GetFloat("轮回灵珠等级");

    }

    /// <summary>
    /// Only copies current values into PlayerPrefs; it reads back nothing but the skin key and
    /// changes no game state.
    /// </summary>
    public void 玩家噩梦模式存档()
    {
        //游戏底盘数据
        PlayerPrefs.SetFloat("噩梦玩家最大体魄", 游戏战斗场景脚本.接口.玩家最大体魄);//游戏战斗系统脚本里面的
        PlayerPrefs.SetFloat("噩梦玩家最大灵力", 游戏战斗场景脚本.接口.玩家最大灵力);
        PlayerPrefs.SetFloat("噩梦玩家最大攻杀", 游戏战斗场景脚本.接口.玩家攻杀);
        PlayerPrefs.SetFloat("噩梦玩家最大攻速", 游戏战斗场景脚本.接口.玩家攻击速度);
        PlayerPrefs.SetFloat("噩梦玩家最大灵气", 游戏战斗场景脚本.接口.玩家灵气);
        PlayerPrefs.SetFloat("噩梦玩家最大飞剑数", 游戏战斗场景脚本.接口.玩家拥有飞剑数);
        PlayerPrefs.SetFloat("噩梦玩家最大道源数", 游戏战斗场景脚本.接口.玩家拥有道源数);
        PlayerPrefs.SetFloat("噩梦玩家最大灵珠数", 游戏战斗场景脚本.接口.玩家拥有灵珠数);
        PlayerPrefs.SetFloat("噩梦玩家最大红色防御",游戏战斗场景脚本.接口.红色防御次数);
        PlayerPrefs.SetFloat("噩梦玩家最大金色防御", 游戏战斗场景脚本.接口.金色防御次数);
        PlayerPrefs.SetFloat("噩梦玩家最大黑色防御", 游戏战斗场景脚本.接口.黑色防御次数);
        PlayerPrefs.SetFloat("噩梦玩家最大攻击加成", 游戏战斗场景脚本.接口.玩家攻杀加成);
        // Saving the remaining reduction charges means charges not yet spent by the damage script
        // carry over into a loaded run.
        PlayerPrefs.SetFloat("噩梦玩家减伤次数",游戏战斗场景脚本.接口.玩家减伤次数);
        PlayerPrefs.SetInt("噩梦玩家最大关卡数", 游戏战斗场景脚本.接口.关卡编号);
        // Stores the seconds since the application started; 玩家噩梦模式读档 never reads this key back.
        PlayerPrefs.SetFloat("噩梦玩家最大当局游戏时间", Time.time);
        PlayerPrefs.SetFloat("噩梦怪物当前血量",敌人属性和AI脚本.接口.近程敌人1[0]);
        PlayerPrefs.SetFloat("噩梦怪物最大血量", 敌人属性和AI脚本.接口.近程敌人1[1]);
        PlayerPrefs.SetFloat("噩梦怪物攻击", 敌人属性和AI脚本.接口.近程敌人1[2]);
        // Rewrites the stored skin choice with its own current value, leaving it as it was.
        PlayerPrefs.SetString("玩家选择皮肤",PlayerPrefs.GetString("玩家选择皮肤")); //玩家选择的皮肤
        PlayerPrefs.SetFloat("商品1价格",游戏战斗场景脚本.接口.商品1价格);
        PlayerPrefs.SetFloat("商品2价格", 游戏战斗场景脚本.接口.商品2价格);
        PlayerPrefs.SetFloat("商品3价格", 游戏战斗场景脚本.接口.商品3价格);
        PlayerPrefs.SetFloat("商品4价格", 游戏战斗场景脚本.接口.商品4价格);
        PlayerPrefs.SetFloat("商品5价格", 游戏战斗场景脚本.接口.商品5价格);
        PlayerPrefs.SetFloat("商品6价格", 游戏战斗场景脚本.接口.商品6价格);
        PlayerPrefs.SetFloat("商品7价格", 游戏战斗场景脚本.接口.商品7价格);
        PlayerPrefs.SetFloat("商品8价格", 游戏战斗场景脚本.接口.商品8价格);
        PlayerPrefs.SetFloat("商品9价格", 游戏战斗场景脚本.接口.商品9价格);
        PlayerPrefs.SetFloat("商品10价格", 游戏战斗场景脚本.接口.商品10价格);
        PlayerPrefs.SetFloat("被击灵珠价格", 游戏战斗场景脚本.接口.被击灵珠价格);
        PlayerPrefs.SetFloat("暴击灵珠价格", 游戏战斗场景脚本.接口.暴击灵珠价格);
        PlayerPrefs.SetFloat("稳定灵珠价格", 游戏战斗场景脚本.接口.稳定灵珠价格);
        PlayerPrefs.SetFloat("吸血灵珠价格", 游戏战斗场景脚本.接口.吸血灵珠价格);
        PlayerPrefs.SetFloat("减伤灵珠价格", 游戏战斗场景脚本.接口.减伤灵珠价格);
        PlayerPrefs.SetFloat("体魄灵珠价格", 游戏战斗场景脚本.接口.体魄灵珠价格);
        PlayerPrefs.SetFloat("战神灵珠价格", 游戏战斗场景脚本.接口.战神灵珠价格);
        PlayerPrefs.SetFloat("本源灵珠价格", 游戏战斗场景脚本.接口.本源灵珠价格);
        PlayerPrefs.SetFloat("金蝉灵珠价格", 游戏战斗场景脚本.接口.金蝉灵珠价格);
        PlayerPrefs.SetFloat("轮回灵珠价格", 游戏战斗场景脚本.接口.轮回灵珠价格);
        PlayerPrefs.SetFloat("被击灵珠等级", 游戏战斗场景脚本.接口.被击灵珠等级);
        PlayerPrefs.SetFloat("暴击灵珠等级", 游戏战斗场景脚本.接口.暴击灵珠等级);
        PlayerPrefs.SetFloat("稳定灵珠等级", 游戏战斗场景脚本.接口.稳定灵珠等级);
        PlayerPrefs.SetFloat("吸血灵珠等级", 游戏战斗场景脚本.接口.吸血灵珠等级);
        PlayerPrefs.SetFloat("减伤灵珠等级", 游戏战斗场景脚本.接口.减伤灵珠等级);
        PlayerPrefs.SetFloat("体魄灵珠等级", 游戏战斗场景脚本.接口.体魄灵珠等级);
        PlayerPrefs.SetFloat("战神灵珠等级", 游戏战斗场景脚本.接口.战神灵珠等级);
        PlayerPrefs.SetFloat("本源灵珠等级", 游戏战斗场景脚本.接口.本源灵珠等级);
        PlayerPrefs.SetFloat("金蝉灵珠等级", 游戏战斗场景脚本.接口.金蝉灵珠等级);
        PlayerPrefs.SetFloat("轮回灵珠等级", 游戏战斗场景脚本.接口.轮回灵珠等级);
    }
}
