/*
 * Contract for a power-up button strategy that reports offensiveness and usability and offers Use
 * and ForceUse.
 */
namespace Mahjong.Shared
{
    public interface IPowerUpButtonStrategy
    {
        bool IsOffensive { get; }

        bool CanUse();
        void Use();
        void ForceUse();
    }
}
