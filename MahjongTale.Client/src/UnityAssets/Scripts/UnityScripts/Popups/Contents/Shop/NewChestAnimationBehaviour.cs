/*
 * Plays a full-screen chest reveal: a dim fades in, and a chest with the given type's sprites pops
 * up from zero scale. After a pause the chest flies to a target world position while shrinking,
 * and the dim fades out. ChestShopItemBehaviour calls Animate with its chest image's position as
 * the target.
 */
using DG.Tweening;
using Mahjong.Client;
using MahjongTaleLogic.Communication.Enumerations;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UnityScripts.Popups.Contents.Shop
{
    public class NewChestAnimationBehaviour : MonoBehaviour
    {
        [SerializeField]
        private Image _animationDim;
        [SerializeField]
        private Image _chestCover;
        [SerializeField]
        private Image _chest;
        [SerializeField]
        private GameObject _chestContainer;
        [SerializeField]
        private Color _dimColor;

        /// <summary>
        /// Captured in Awake so that each run restarts from the same spot after the previous run
        /// moved the container.
        /// </summary>
        private Vector3 _initialChestPosition;
        private readonly Color _noColor = new Color(0, 0, 0, 0);

        private void Awake()
        {
            _initialChestPosition = _chestContainer.transform.localPosition;
        }

        public void Animate(GachaType chestType, Vector3 targetPosition)
        {
            _animationDim.color = _noColor;
            var gachaSprites = PrefabsUtility.GetPrefabs().GachaChests[chestType];
            _chest.sprite = gachaSprites.Chest;
            _chestCover.sprite = gachaSprites.Cover;

            _chestContainer.transform.localPosition = _initialChestPosition;
            _chestContainer.transform.localScale = Vector3.zero;

            // The steps run one after another, except the Join, which shrinks the chest during the
            // move: 0.3 + 0.3 + 0.2 + 0.5 + 0.4 + 0.3 = 2.0 s. For the whole run the dim catches
            // raycasts, which blocks taps on the UI underneath.
            DOTween.Sequence()
                .AppendCallback(() => _animationDim.raycastTarget = true)
                .Append(_animationDim.DOColor(_dimColor, 0.3f))
                .Append(_chestContainer.transform.DOScale(1.3f, 0.3f))
                .Append(_chestContainer.transform.DOScale(1f, 0.2f))
                .AppendInterval(0.5f)
                .Append(_chestContainer.transform.DOMove(targetPosition, 0.4f))
                .Join(_chestContainer.transform.DOScale(Vector3.zero, 0.4f))
                .Append(_animationDim.DOColor(_noColor, 0.3f))
                .AppendCallback(() => _animationDim.raycastTarget = false);
        }
    }
}
