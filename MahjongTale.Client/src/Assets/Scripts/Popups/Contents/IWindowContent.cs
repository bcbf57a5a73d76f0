/*
 * Content that a built window instantiates and prepares with its builder before opening.
 */
namespace Mahjong.Client
{
    public interface IWindowContent
    {
        void Prepare(IWindowBuilder builder);
    }
}
