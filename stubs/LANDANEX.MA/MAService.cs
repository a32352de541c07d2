// Stand-in for the host platform's management service (LANDANEX.MA, outside code, not in this repo), written
// from its one caller (the DV import form), which keeps the service and calls none of its members.
namespace LANDANEX.MA
{
    public interface IMAService
    {
    }

    public static class MAServiceFactory
    {
        public static IMAService GetMAService()
        {
            return new MAService();
        }
    }

    internal class MAService : IMAService
    {
    }
}
