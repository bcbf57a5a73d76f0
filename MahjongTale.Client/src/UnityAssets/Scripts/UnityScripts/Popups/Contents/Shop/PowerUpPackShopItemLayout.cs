/*
 * Holds the ordered slots of a power-up pack layout; each slot shows one power-up's icon and
 * amount when filled.
 */
using System;
using System.Collections.Generic;
using MahjongTaleLogic.Communication.Enumerations;
using Mahjong.Client;
using UnityEngine;
using UnityEngine.UI;

namespace UnityScripts.Popups.Contents.Shop
{
    public class PowerUpPackShopItemLayout : MonoBehaviour
    {
        [SerializeField]
        public List<PowerUpPackElementSlot> Slots;

        [Serializable]
        public class PowerUpPackElementSlot
        {
            [SerializeField]
            private Image _icon;

            [SerializeField]
            private Text _countText;

            /// <summary>
            /// The icon is optional and is set from the power-up button sprite only when assigned;
            /// the count text is required and always written.
            /// </summary>
            public void Fill(PowerUpType type, int count)
            {
                if (_icon)
                {
                    _icon.sprite = PrefabsUtility.GetPrefabs().PowerUpButtons[type].PowerUpButton;
                }

                _countText.text = count.ToString();
            }
        }
    }
}
