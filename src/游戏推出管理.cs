/*
 * Registers a handler on Application.quitting when the runtime loads; the handler closes the
 * network client and logs a message instead if closing throws.
 */
using UnityEngine;
public class 游戏推出管理
{
    static void Quit()
    {
        try
        {
            网络类.本地客户端.客户端.Close();
            Debug.Log("关闭客户端");
        }
        catch
        {
            Debug.Log("没有网络");
        }
       
    }
    [RuntimeInitializeOnLoadMethod]
    static void RunOnStart()
    {
        Application.quitting += Quit;
    }

}
