// Plays the host's part: starts DTM, waits until its campaigns are loaded, looks up and notifies
// each windowId,actionId pair given as an argument, and shuts DTM down.
namespace DTMAwareness.Example
{
    using System;
    using System.Threading;

    public static class Program
    {
        public static void Main(string[] args)
        {
            DTMInterface.Instance.InitDTM();
            for (int wait = 0; wait < 100 && !DTMInterface.Instance.IsEngineReady(); wait++)
            {
                Thread.Sleep(100);
            }

            foreach (string pair in args)
            {
                string[] ids = pair.Split(',');
                long windowId = long.Parse(ids[0]);
                long actionId = long.Parse(ids[1]);
                Console.WriteLine(pair + " -> \"" + DTMInterface.Instance.LookUp(windowId, actionId) + "\"");
                DTMInterface.Instance.NotifyAction(windowId, actionId);
            }

            DTMInterface.Instance.DestroyDTM();
        }
    }
}
