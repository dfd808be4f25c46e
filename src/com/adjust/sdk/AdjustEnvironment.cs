/*
 * Chooses which Adjust environment the SDK reports to: testing sandbox or live production.
 */
namespace com.adjust.sdk
{
    public enum AdjustEnvironment
    {
        Sandbox,
        Production
    }
}
