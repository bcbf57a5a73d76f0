/*
 * Runs one tab of the shop popup: a header with selected and normal states plus a content panel
 * that slides in from the right when the tab is chosen. Select deselects sibling tabs under the
 * same parent, which slide their content out to the left. It then locks input on every shop tab in
 * the scene until its own slide-in tween completes. Each selection logs a market-tab analytics
 * event. Start must run before any selection, because it captures the content's rest position and
 * slide distance.
 */
using JetBrains.Annotations;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleClient.SharedScripts.Components.UserInterface.ShopWindow;
using MahjongTaleClient.UnityScripts.Extensions;
using DG.Tweening;
using Mahjong.Shared;
using UnityEngine;
using UnityEngine.UI;

namespace MahjongTaleClient.UnityScripts.Popups.Contents.Shop
{
  public class ShopTabBehaviour : MonoBehaviour
  {
    [SerializeField]
    public GameObject _tabContent;
    [SerializeField]
    private GameObject _selectedTabHeader;
    [SerializeField]
    private GameObject _normalTabHeader;

    public ShopTab TabType;
    public string TabNameAnalyticsSuffix;

    private bool _isSelected;
    private Vector3 _initialContentPosition;
    private Vector3 _animationMovementVector;
    private bool _disableInput;

    private void Start()
    {
      _initialContentPosition = _tabContent.transform.localPosition;
      // The slide offset is three content widths along x; a 400-wide panel starts 1200 units to
      // the right of its rest position.
      _animationMovementVector = new Vector3(_tabContent.GetComponent<RectTransform>().rect.width * 3f, 0f);
      _tabContent.SetActive(false);
      _selectedTabHeader.SetActive(false);
      _normalTabHeader.SetActive(true);
    }

    [UsedImplicitly]
    public void OnHeaderClicked()
    {
      if (_disableInput)
      {
        return;
      }

      Select();
    }

    private void DisableAllButtons()
    {
      SetAllTabButtonsEnable(false);
    }

    private void ReenableAllButtons()
    {
      SetAllTabButtonsEnable(true);
    }

    /// <summary>
    /// Acts on every ShopTabBehaviour in the scene, not just siblings, and sets both the input flag
    /// and the interactable state of their child buttons.
    /// </summary>
    private void SetAllTabButtonsEnable(bool isEnabled)
    {
      ShopTabBehaviour[] shopTabBehaviours = FindObjectsOfType<ShopTabBehaviour>();
      foreach (var shopTabBehaviour in shopTabBehaviours)
      {
        shopTabBehaviour._disableInput = !isEnabled;
        Button[] buttons = shopTabBehaviour.GetComponentsInChildren<Button>();
        foreach (var button in buttons)
        {
          button.interactable = isEnabled;
        }
      }
    }

    public void Select()
    {
      if (_isSelected || _disableInput)
      {
        return;
      }

      // The parent's children include this tab; its own Deselect returns at once because
      // _isSelected is still false.
      var activeShopTabBehaviours = transform.parent.GetComponentsInChildren<ShopTabBehaviour>();
      foreach (var shopTabBehaviour in activeShopTabBehaviours)
      {
        shopTabBehaviour.Deselect();
      }

      // Input is locked only after the sibling Deselect calls, because Deselect does nothing while
      // _disableInput is set.
      DisableAllButtons();
      _isSelected = true;
      // After 0.1 seconds the content is moved to the offset position, made visible and tweened to
      // rest over 0.3 seconds, and input is unlocked only when that tween completes.
      DOVirtual.DelayedCall(delayInSeconds: 0.1f,
                       () =>
                       {
                         _tabContent.transform.localPosition = _initialContentPosition + _animationMovementVector;
                         _tabContent.SetActive(true);
                         _tabContent.transform.DOLocalMove(_initialContentPosition, 0.3f)
                                    .OnComplete(ReenableAllButtons);
                         _selectedTabHeader.SetActive(true);
                         _normalTabHeader.SetActive(false);
                       });

      SendAnalyticalEvent();
    }

    public void SendAnalyticalEvent()
    {
      // Builds the "Tab" value from the enum name plus the suffix, and a null suffix counts as
      // empty.
      var parameters = new AnalyticsParameters
                       {
                         {
                           "Tab",
                           TabType + (TabNameAnalyticsSuffix ?? string.Empty)
                         }
                       };

      Pools.persistent.CreateEntity()
           .AddAnalyticsEvent(EventName.market_tab, EventCategory.shop, parameters);
    }

    private void Deselect()
    {
      if (!_isSelected || _disableInput)
      {
        return;
      }

      _isSelected = false;
      _selectedTabHeader.SetActive(false);
      _normalTabHeader.SetActive(true);

      // The tab slides left from wherever it currently is, so from rest 0 it ends at -1200 for a
      // width of 400. Select later resets the start position explicitly, so offsets never add up.
      _tabContent.transform.DOLocalMove(_tabContent.transform.localPosition - _animationMovementVector, 0.3f)
                 .OnComplete(() => _tabContent.SetActive(false));
    }
  }
}
