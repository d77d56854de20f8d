/*
 * Shows a SplashForm on a separate thread and lets other threads update or close it. Open starts
 * that thread, which signals the shared loaded handle when the form loads. Close and
 * UpdateProgress wait on that handle, then run their calls on the form's thread through Invoke.
 */
using System;
using System.Threading;

namespace MMS_ALARM
{
    public class SplashThread
    {
        private delegate void CloseCallback();
        private Thread thread;
        private SplashForm form;
        private EventWaitHandle loaded;

        private string _msg;

        public SplashThread()
        {
            thread = new Thread(new ThreadStart(RunSplash));
            loaded = new EventWaitHandle(false, EventResetMode.ManualReset);
        }

        /// <summary>
        /// Sets only the message; thread and loaded stay null until Open creates them.
        /// </summary>
        public SplashThread(String msg)
        {
            _msg = msg;
        }

        public void Open()
        {
            thread = new Thread(new ThreadStart(RunSplash));
            loaded = new EventWaitHandle(false, EventResetMode.ManualReset);

            thread.Start();
        }

        public void Close()
        {
            if (thread == null) return;
            // Waiting for Load makes sure form is assigned before Invoke is called.
            loaded.WaitOne();
            form.Invoke(new CloseCallback(form.Close));
        }

        public void Join()
        {
            if (thread == null) return;
            thread.Join();
        }

        private delegate void UpdateProgressCallback(int value);
        public void UpdateProgress(int value)
        { //진행 상태를 업데이트 하는 함수 
            loaded.WaitOne();
            form.Invoke(new UpdateProgressCallback(form.UpdateProgress), value);
        }

        private void RunSplash()
        {
            form = new SplashForm(_msg);
            form.Load += new EventHandler(OnLoad);
            // Blocks until the form closes, which ends the thread that Join waits on.
            form.ShowDialog();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            loaded.Set();
        }

    }
}
