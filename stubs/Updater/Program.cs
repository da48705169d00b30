// Stand-in for the product's updater (EBBUpdate.exe), a separate program that is not part of
// these sources. DorreLia runs it beside its exe at start-up outside API mode and waits for it;
// this stand-in has nothing to update and exits at once.
namespace EBBUpdate
{
    internal static class Program
    {
        private static int Main()
        {
            return 0;
        }
    }
}
