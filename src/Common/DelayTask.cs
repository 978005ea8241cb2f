/*
 * Runs an action on a new thread after a wait. Delay keeps its thread in a field so Abort can stop
 * it before or during the action. Each Delay call replaces that field, so Abort only reaches the
 * latest one. Threads started by DelayMilli are not kept and cannot be aborted.
 */
using System;
using System.Threading;

namespace WifiC4Config.Common
{
    /// <summary>
    /// 延时任务辅助类
    /// </summary>
    public class DelayTask
    {
        private Thread thread;
        /// <summary>
        /// 延时执行
        /// </summary>
        /// <param name="second"></param>
        /// <param name="act"></param>
        public void Delay(int second, Action act)
        {
            thread = new Thread(() =>
                {
                    // The delay is given in seconds: second 3 sleeps 3000 ms.
                    Thread.Sleep(second * 1000);
                    act();
                });
            thread.Start();
        }
        public void Abort()
        {
            if (thread != null)
            {
                if (thread.IsAlive)
                {
                    thread.Abort();
                }
            }
        }
        public void DelayMilli(int Millisecond, Action act)
        {
            Thread t = new Thread(() =>
                {
                    Thread.Sleep(Millisecond);
                    act();
                });
            t.Start();
        }
    }
}
