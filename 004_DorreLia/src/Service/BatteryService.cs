/*
 * Holds a battery service whose constructor and two private methods have empty bodies, so creating
 * one does nothing.
 */
namespace DorreLia.Service
{
    public class BatteryService
    {
        public BatteryService()
        {
        }

        private void CheckBatteryState()
        {
        }

        private void BatterySource()
        {
        }
    }
}
