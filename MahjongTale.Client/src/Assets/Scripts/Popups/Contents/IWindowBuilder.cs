/*
 * What window content may use of the window it sits in: its entity, its title text and closing.
 */
using Entitas;
using UnityEngine.UI;

namespace Mahjong.Client
{
    public interface IWindowBuilder
    {
        Entity WindowEntity { get; }
        Text TitleField { get; }

        void CloseWindow();
    }
}
