/*
 * Button handlers that send the player's best saved level from PlayerPrefs to the server, with
 * code 2 or 3. Any exception from sending is only logged.
 */
using UnityEngine;

public class 排行榜 : MonoBehaviour
{

    public void 普通关卡按钮方法()
    {
        try
        {
            // PlayerPrefs.GetInt returns 0 when the key is missing, so 0 is sent if nothing has
            // been saved.
            网络类.本地客户端.客户端.Send(网络类.本地客户端.发送消息封装(2, PlayerPrefs.GetInt("最大关卡编号").ToString()));
        }
        catch
        {
            Debug.Log("无网络或链接失败");
        }
    }

    public void 噩梦关卡按钮方法()
    {
        try
        {
            网络类.本地客户端.客户端.Send(网络类.本地客户端.发送消息封装(3, PlayerPrefs.GetInt("噩梦模式最大关卡编号").ToString()));
        }
        catch
        {
            Debug.Log("无网络或链接失败");
        }
    }
}
