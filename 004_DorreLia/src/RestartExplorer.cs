using System;

namespace DorreLia
{
    /// <summary>
    /// Restarts the Windows shell through LockDown's explorer stop and start, so registry changes
    /// made before it take effect.
    /// </summary>
    public class RestartExplorer
    {
        public void Restart()
        {
            LockDown lockDown = new LockDown(Environment.OSVersion.Version.Major);
            lockDown.StopExplorer();
            lockDown.StartExplorer();
        }
    }
}
