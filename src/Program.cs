/*
 * Runs the Windows Forms app with FormMainbat as its main window, allowing one running instance
 * per named system mutex; a later launch exits at once.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace PCtool
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            string appName = "BRIDATO-PSTool";
            Mutex mutex = new Mutex(false, appName);
            bool Lock = false;

            try
            {
                try
                {
                    // A zero timeout tests ownership without waiting, so false means another
                    // process already holds the mutex.
                    Lock = mutex.WaitOne(0, false);
                }
                catch (AbandonedMutexException)
                {
                    // 他のプロセスが Mutex を開放しないで終了した場合
                    Lock = true;
                }

                if (Lock == false)
                {
                    // すでに起動していると判断して終了
                    return;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Blocks until the main form closes, keeping the mutex owned for the app's whole
                // lifetime.
                Application.Run(new FormMainbat());
                
            }
            finally
            {
                // ミューテックスの所有権を解放
                if (Lock)
                {
                    // Released only when owned, because ReleaseMutex throws on a mutex this thread
                    // does not hold.
                    mutex.ReleaseMutex();
                }

                mutex.Close();
            }
        }
    }
}
