/*
 * Runs stubs/button.py with the arguments 1 0 1 and waits up to five seconds for it to create
 * Com3. It then steps a ButtonPress script for 100 frames and expects two logged True lines, one
 * for each 1 sent. Last, it reads the pty that Com3 links to and, after a new scene, expects no
 * file descriptor of this process to point at it, a check that relies on Linux's /proc.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

public class ButtonTests : Level {
    [Fact]
    public void ButtonPressLogsTrueForEachByte1ThatTheDeviceSendsAndReleasesThePortWithTheScene() {
        string device = Path.Combine(AppContext.BaseDirectory, "../../../../stubs/button.py");
        File.Delete("Com3");
        Process button = Process.Start("python3", device + " 1 0 1");
        try {
            for (int i = 0; i < 100 && !File.Exists("Com3"); i++) Thread.Sleep(50);
            Host.Make("Button").AddComponent<ButtonPress>();
            for (int frame = 0; frame < 100; frame++) {
                UnityEngine.Engine.Step();
                Thread.Sleep(20);
            }
            Assert.Equal(2, Log.ToString().Split('\n').Count(line => line.Trim() == "True"));
            string pty = new FileInfo("Com3").LinkTarget;
            Host.NewScene("Next");
            Assert.DoesNotContain(pty, Directory.GetFiles("/proc/self/fd").Select(fd => new FileInfo(fd).LinkTarget));
        }
        finally {
            // Killing in finally keeps the device process from outliving a failed assertion.
            button.Kill();
            button.WaitForExit();
        }
    }
}
