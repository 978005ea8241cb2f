/*
 * Runs run count times on a new thread, passing a 1-based index and sleeping interval milliseconds
 * after each call, including the last one, and then calls exit.
 */
using System;
using System.Threading;

namespace WifiC4Config.Common
{
    /// <summary>
    /// 间隔运行任务
    /// </summary>
    public class IntervalTask
    {
        /// <summary>
        /// 间隔运行
        /// </summary>
        /// <param name="interval">时间间隔</param>
        /// <param name="count">执行次数</param>
        /// <param name="run">每次执行的任务</param>
        /// <param name="exit">结束后动作</param>
        public static void Interval(int interval, int count, Action<int> run,Action exit)
        {
            new Thread(() =>
            {
                int i = 0;
                // With interval 500 and count 3, the thread calls run(1), run(2) and run(3), and
                // calls exit after about 1.5 s. With count 0, exit runs at once.
                for (i = 0; i < count; i++)
                {
                    run(i+1);
                    Thread.Sleep(interval);
                }
                exit();
            }).Start();
        }
    }
}
