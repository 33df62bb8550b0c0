// Stand-in for the licence key decoder: it decodes nothing and returns null, so
// helper.isLicenceActivated never passes and the trial notice stays.
namespace GarleRel.Helpers
{
    public static class stringhelper
    {
        public static string stringOp(string input)
        {
            return null;
        }
    }
}
