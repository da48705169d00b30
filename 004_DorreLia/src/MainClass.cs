/*
 * Entry point: initialises AppKit, then runs the Cocoa main event loop.
 */
using AppKit;

namespace DorreLia
{
    static class MainClass
    {
        static void Main(string[] args)
        {
            NSApplication.Init();
            NSApplication.Main(args);
        }
    }
}
