/*
 * Keeps one static TCP connection to a game server and exchanges fixed 1024-byte packets: a 4-byte
 * type, a 4-byte UTF-8 body length, then the body from offset 8. 链接服务器 connects, starts a
 * one-second heartbeat timer that sends type 0 packets, and starts an asynchronous read. 接收服务器消息
 * gathers reads until a whole packet fills by缓存, then 接收消息解析 stores the body in one of the static
 * strings and, for types 1 to 17, starts the next read. All state is static and shared by the
 * timer thread, the socket callbacks and any code that reads the strings.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using System.Timers;

namespace 网络类
{
    public static class 本地客户端
    {

        /// <summary>
        /// The single receive buffer for one 1024-byte packet. It is also the AsyncState of every
        /// BeginReceive, so the parser reads this same array and each new receive overwrites it.
        /// </summary>
        public static Byte[] by缓存 = new byte[1024];
        /// <summary>
        /// Bytes of the current packet already in by缓存; TCP may deliver one packet in several reads.
        /// </summary>
        public static int 已接收字节数;

        /// <summary>
        /// Created once, at type initialization, as an IPv4 stream socket; both connect attempts
        /// and all sends and receives share it.
        /// </summary>
        public static Socket 客户端 = new Socket(AddressFamily.InterNetwork, SocketType.Stream,
                                                ProtocolType.Tcp);
        public static System.Timers.Timer 定时发送心跳 = new System.Timers.Timer();

        /// <summary>
        /// Set true after a connect succeeds; set false when both connects fail, a heartbeat send
        /// throws, or the receive path throws.
        /// </summary>
        public static bool 网络连接判定;

        /// <summary>
        /// Type 1 bodies are appended here, so it holds the whole chat history; a receive error
        /// replaces it with a disconnect notice.
        /// </summary>
        public static string 聊天界面聊天消息;
        /// <summary>
        /// Holds only the most recent type 1 body.
        /// </summary>
        public static string 战斗界面聊天消息;
        public static string 当前在线人数信息;
        /// <summary>
        /// Progress log that gains one line per event; it starts null, which += treats as empty.
        /// </summary>
        public static string 网络执行流程;

        /// <summary>
        /// These sixteen strings are filled by packet types 2 to 17 in declaration order, from 2
        /// for 普通关卡排行信息 to 17 for 噩梦233关排行信息, and stay empty until their type arrives.
        /// </summary>
        public static string 普通关卡排行信息 = "";
        public static string 噩梦关卡排行信息 = "";
        public static string 普通近程关卡排行信息 = "";
        public static string 普通远程关卡排行信息 = "";
        public static string 普通法袍关卡排行信息 = "";
        public static string 普通雷霆关卡排行信息 = "";
        public static string 噩梦近程关卡排行信息 = "";
        public static string 噩梦远程关卡排行信息 = "";
        public static string 噩梦法袍关卡排行信息 = "";
        public static string 噩梦雷霆关卡排行信息 = "";
        public static string 普通20关排行信息 = "";
        public static string 普通88关排行信息 = "";
        public static string 普通233关排行信息 = "";
        public static string 噩梦20关排行信息 = "";
        public static string 噩梦88关排行信息 = "";
        public static string 噩梦233关排行信息 = "";

        /// <summary>
        /// Tries the local address first, then the remote one (GAME_SERVER_REMOTE_ADDRESS, else the
        /// fixed address). If both fail it returns before the heartbeat and the receive loop start.
        /// </summary>
        public static void 链接服务器()
        {
            try
            {
                // The local server on port 24000 is tried first; any exception from Connect moves
                // on to the remote address.
                客户端.Connect("127.0.0.1", 24000);
                网络连接判定 = true;
                Debug.Log("成功链接服务器");
                网络执行流程 += "成功链接服务器\n";
            }
            catch
            {
                try
                {
                    // ?? falls back to the fixed address only when the variable is unset; the port
                    // stays 24000.
                    客户端.Connect(Environment.GetEnvironmentVariable("GAME_SERVER_REMOTE_ADDRESS") ?? "203.0.113.10", 24000);
                    网络连接判定 = true;
                    Debug.Log("成功链接服务器");
                    网络执行流程 += "成功链接服务器\n";
                }
                catch
                {
                    Debug.Log("链接服务器失败");
                    网络执行流程 += "链接服务器失败\n";
                    网络连接判定 = false;
                    return;
                }
            }

            // Elapsed fires every 1000 ms on a thread-pool thread and sends a type 0 packet with
            // an empty body.
            定时发送心跳.Interval = 1000;
            定时发送心跳.Enabled = true;
            定时发送心跳.Elapsed += new ElapsedEventHandler(定时发送心跳_Elapsed);
            定时发送心跳.Start();

            // The first read starts at offset 0 for the full 1024 bytes, and by缓存 doubles as the
            // state object handed to 接收服务器消息.
            已接收字节数 = 0;
            客户端.BeginReceive(by缓存, 0, 1024, 0, 接收服务器消息, by缓存);
        }

        private static void 定时发送心跳_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Blocking send of a full 1024-byte packet; an exception marks the connection
                // lost, but the timer keeps firing.
                客户端.Send(发送消息封装(0, ""));
                网络执行流程 += "成功发送心跳\n";
            }
            catch
            {
                网络连接判定 = false;
                网络执行流程 += "发送心跳失败\n";
            }
        }

        /// <summary>
        /// Reading continues for the rest of a partial packet, else only if parsing calls BeginReceive
        /// again. A zero-byte read, meaning the peer closed, logs and issues no new receive.
        /// </summary>
        public static void 接收服务器消息(IAsyncResult ar)
        {
            try
            {
                int executeRead = 客户端.EndReceive(ar);
                byte[] receiveBytes = (byte[])ar.AsyncState;
                if (executeRead <= 0)
                {
                    Debug.Log("接收到0字节信息,服务器异常断开");
                    网络执行流程 += "接收到0字节信息,服务器异常断开\n";
                }
                else if (已接收字节数 + executeRead < 1024)
                {
                    已接收字节数 += executeRead;
                    客户端.BeginReceive(by缓存, 已接收字节数, 1024 - 已接收字节数, 0, 接收服务器消息, by缓存);
                }
                else
                {
                    // Reset before parsing, so the read started inside the parser writes the next
                    // packet from offset 0.
                    已接收字节数 = 0;
                    Debug.Log("接收到服务器消息");
                    网络执行流程 += "接收到服务器消息,开始处理\n";
                    接收消息解析(receiveBytes);
                }
            }
            catch
            {
                // Any exception here, including one thrown by the parser, ends the read chain,
                // since no BeginReceive follows.
                网络连接判定 = false;
                聊天界面聊天消息 = "服务器好像掉线了~";
            }
        }

        /// <summary>
        /// Layout: bytes 0-3 hold the type and bytes 4-7 the body's UTF-8 byte count, both in
        /// BitConverter's machine byte order; the body starts at 8 and the rest is zero. Example:
        /// type 1 with body "hi" gives 1, then 2, then the two bytes, then 1014 zero bytes. A body
        /// over 1016 UTF-8 bytes makes BlockCopy throw.
        /// </summary>
        public static byte[] 发送消息封装(int 类型, string 消息体)
        {
            byte[] 消息头 = BitConverter.GetBytes(类型);
            byte[] 消息体长度 = BitConverter.GetBytes(Encoding.UTF8.GetBytes(消息体).Length);
            byte[] 消息包 = new byte[1024];
            Buffer.BlockCopy(消息头, 0, 消息包, 0, 消息头.Length);
            Buffer.BlockCopy(消息体长度, 0, 消息包, 4, 消息体长度.Length);
            byte[] 消息实体 = Encoding.UTF8.GetBytes(消息体);
            Buffer.BlockCopy(消息实体, 0, 消息包, 8, 消息实体.Length);
            return 消息包;
        }

        public static void 接收消息解析(Byte[] 接收的消息体)
        {
            if (接收的消息体 == null || 接收的消息体.Length < 8)
            {
                return;
            }

            int 类型 = BitConverter.ToInt32(接收的消息体, 0);

            int 声明长度 = BitConverter.ToInt32(接收的消息体, 4);
            // Only types 1 to 17 are length-checked: the declared length must fit in the bytes
            // after the header, which is 0 to 1016 for a 1024-byte buffer. Example: a declared
            // length of 2000 is dropped and reading resumes at offset 0.
            if (类型 >= 1 && 类型 <= 17 && (声明长度 < 0 || 声明长度 > 接收的消息体.Length - 8))
            {
                Debug.Log("接收到的消息长度无效,已丢弃");
                网络执行流程 += "接收到的消息长度无效,已丢弃\n";
                客户端.BeginReceive(by缓存, 0, 1024, 0, 接收服务器消息, by缓存);
                return;
            }

            if (类型 == 1)
            {
                int 消息长度 = BitConverter.ToInt32(接收的消息体, 4);
                // The body is decoded before the BeginReceive below, because that read reuses by缓存
                // and could overwrite it.
                string 实际消息 = Encoding.UTF8.GetString(接收的消息体, 8, 消息长度);
                聊天界面聊天消息 += 实际消息;
                战斗界面聊天消息 = 实际消息;
                客户端.BeginReceive(by缓存, 0, 1024, 0, 接收服务器消息, by缓存);
            }
            // 处理普通关卡排行信息
            else if (类型 == 2)
            {
                int 消息长度 = BitConverter.ToInt32(接收的消息体, 4);
                普通关卡排行信息 = Encoding.UTF8.GetString(接收的消息体, 8, 消息长度);
                客户端.BeginReceive(by缓存, 0, 1024, 0, 接收服务器消息, by缓存);
            }
            // 处理噩梦关卡排行信息
            else if (类型 == 3)
            {
                int 消息长度 = BitConverter.ToInt32(接收的消息体, 4);
                噩梦关卡排行信息 = Encoding.UTF8.GetString(接收的消息体, 8, 消息长度);
                客户端.BeginReceive(by缓存, 0, 1024, 0, 接收服务器消息, by缓存);
            }
            // 处理普通近程关卡排行信息
            else if (类型 == 4)
            {
                int 消息长度 = BitConverter.ToInt32(接收的消息体, 4);
                普通近程关卡排行信息 = Encoding.UTF8.GetString(接收的消息体, 8, 消息长度);
                客户端.BeginReceive(by缓存, 0, 1024, 0, 接收服务器消息, by缓存);
            }
            // 处理普通远程关卡排行信息
            else if (类型 == 5)
            {
                int 消息长度 = BitConverter.ToInt32(接收的消息体, 4);
                普通远程关卡排行信息 = Encoding.UTF8.GetString(接收的消息体, 8, 消息长度);
                客户端.BeginReceive(by缓存, 0, 1024, 0, 接收服务器消息, by缓存);
            }
            // 处理普通法袍关卡排行信息
            else if (类型 == 6)
            {
                int 消息长度 = BitConverter.ToInt32(接收的消息体, 4);
                普通法袍关卡排行信息 = Encoding.UTF8.GetString(接收的消息体, 8, 消息长度);
                客户端.BeginReceive(by缓存, 0, 1024, 0, 接收服务器消息, by缓存);
            }
            // 处理普通雷霆关卡排行信息
            else if (类型 == 7)
            {
                int 消息长度 = BitConverter.ToInt32(接收的消息体, 4);
                普通雷霆关卡排行信息 = Encoding.UTF8.GetString(接收的消息体, 8, 消息长度);
                客户端.BeginReceive(by缓存, 0, 1024, 0, 接收服务器消息, by缓存);
            }
            // 处理噩梦近程关卡排行信息
            else if (类型 == 8)
            {
                int 消息长度 = BitConverter.ToInt32(接收的消息体, 4);
                噩梦近程关卡排行信息 = Encoding.UTF8.GetString(接收的消息体, 8, 消息长度);
                客户端.BeginReceive(by缓存, 0, 1024, 0, 接收服务器消息, by缓存);
            }
            // 处理噩梦远程关卡排行信息
            else if (类型 == 9)
            {
                int 消息长度 = BitConverter.ToInt32(接收的消息体, 4);
                噩梦远程关卡排行信息 = Encoding.UTF8.GetString(接收的消息体, 8, 消息长度);
                客户端.BeginReceive(by缓存, 0, 1024, 0, 接收服务器消息, by缓存);
            }
            // 处理噩梦法袍关卡排行信息
            else if (类型 == 10)
            {
                int 消息长度 = BitConverter.ToInt32(接收的消息体, 4);
                噩梦法袍关卡排行信息 = Encoding.UTF8.GetString(接收的消息体, 8, 消息长度);
                客户端.BeginReceive(by缓存, 0, 1024, 0, 接收服务器消息, by缓存);
            }
            // 处理噩梦雷霆关卡排行信息
            else if (类型 == 11)
            {
                int 消息长度 = BitConverter.ToInt32(接收的消息体, 4);
                噩梦雷霆关卡排行信息 = Encoding.UTF8.GetString(接收的消息体, 8, 消息长度);
                客户端.BeginReceive(by缓存, 0, 1024, 0, 接收服务器消息, by缓存);
            }
            // 处理普通20关排行信息
            else if (类型 == 12)
            {
                int 消息长度 = BitConverter.ToInt32(接收的消息体, 4);
                string 收到的消息 = Encoding.UTF8.GetString(接收的消息体, 8, 消息长度);
                // Types 12 to 17 also log the decoded text before storing it.
                Debug.Log("收到服务器消息" + 收到的消息);
                普通20关排行信息 = 收到的消息;
                客户端.BeginReceive(by缓存, 0, 1024, 0, 接收服务器消息, by缓存);
            }
            // 处理普通88关排行信息
            else if (类型 == 13)
            {
                int 消息长度 = BitConverter.ToInt32(接收的消息体, 4);
                string 收到的消息 = Encoding.UTF8.GetString(接收的消息体, 8, 消息长度);
                Debug.Log("收到服务器消息" + 收到的消息);
                普通88关排行信息 = 收到的消息;
                客户端.BeginReceive(by缓存, 0, 1024, 0, 接收服务器消息, by缓存);
            }
            // 处理普通233关排行信息
            else if (类型 == 14)
            {
                int 消息长度 = BitConverter.ToInt32(接收的消息体, 4);
                string 收到的消息 = Encoding.UTF8.GetString(接收的消息体, 8, 消息长度);
                Debug.Log("收到服务器消息" + 收到的消息);
                普通233关排行信息 = 收到的消息;
                客户端.BeginReceive(by缓存, 0, 1024, 0, 接收服务器消息, by缓存);
            }
            // 处理噩梦20关排行信息
            else if (类型 == 15)
            {
                int 消息长度 = BitConverter.ToInt32(接收的消息体, 4);
                string 收到的消息 = Encoding.UTF8.GetString(接收的消息体, 8, 消息长度);
                Debug.Log("收到服务器消息" + 收到的消息);
                噩梦20关排行信息 = 收到的消息;
                客户端.BeginReceive(by缓存, 0, 1024, 0, 接收服务器消息, by缓存);
            }
            // 处理噩梦88关排行信息
            else if (类型 == 16)
            {
                int 消息长度 = BitConverter.ToInt32(接收的消息体, 4);
                string 收到的消息 = Encoding.UTF8.GetString(接收的消息体, 8, 消息长度);
                Debug.Log("收到服务器消息" + 收到的消息);
                噩梦88关排行信息 = 收到的消息;
                客户端.BeginReceive(by缓存, 0, 1024, 0, 接收服务器消息, by缓存);
            }
            // 处理噩梦233关排行信息
            else if (类型 == 17)
            {
                int 消息长度 = BitConverter.ToInt32(接收的消息体, 4);
                string 收到的消息 = Encoding.UTF8.GetString(接收的消息体, 8, 消息长度);
                Debug.Log("收到服务器消息" + 收到的消息);
                噩梦233关排行信息 = 收到的消息;
                // As in every branch above, the next read starts at offset 0 only after the body
                // has been copied into a string; a type outside 1 to 17 matches no branch and
                // starts no read.
                客户端.BeginReceive(by缓存, 0, 1024, 0, 接收服务器消息, by缓存);
            }
        }
    }
}
