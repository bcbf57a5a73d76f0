/*
 * Enum of a mission's two outcomes, Victory or Failure.
 */
namespace SharedScripts.Enums.Gameplay
{
    public enum MissionResult
    {
        Victory,
        Failure
    }
}
