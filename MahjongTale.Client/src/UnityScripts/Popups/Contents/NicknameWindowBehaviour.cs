/*
 * Runs the nickname editing popup. Opening it loads the current player's stored nickname from the
 * persistent pool into the input field, and every edit is forced to upper case. Submit trims and
 * upper-cases the text and checks its length against the bounds in the nickname settings. Invalid
 * input spawns an error popup entity. Every submit, valid or not, logs an analytics event with the
 * old value, the new value and the success flag.
 */
using System;
using JetBrains.Annotations;
using MahjongTaleClient.UnityScripts.Extensions;
using Mahjong.Shared;
using UnityEngine;
using UnityEngine.UI;
using Entitas;

namespace Mahjong.Client
{
  public class NicknameWindowBehaviour : MonoBehaviour, IWindow, IDestroyable
  {
    [SerializeField]
    private GameObject windowContainer;

    [SerializeField]
    private InputField input;
    
    public GameObject WindowContainer
    {
      get
      {
        return windowContainer;
      }
    }

    public Entity WindowEntity { get; set; }

    public bool IsOpened
    {
      get
      {
        return WindowEntity.isOpenedWindow;
      }
    }

    void Awake()
    {
      WindowEntity = Pools.scene.CreateEntity().AddWindow(this);
    }

    public void OpenWindow()
    {
      WindowEntity.IsOpenedWindow(true);
      ResetFieldValue();
    }

    private void ResetFieldValue()
    {
      // Expects exactly one entity that has both the current-player and nickname components; its
      // value overwrites whatever the input held.
      var nicknameEntity = Pools.persistent.GetGroup(Matcher.AllOf(PersistentMatcher.CurrentPlayer, PersistentMatcher.Nickname))
                                 .GetSingleEntity();
      input.text = nicknameEntity.nickname.value;
    }

    public void Submit()
    {
      bool isSuccess = true;
      // Trimming comes before the checks, so "  anna " becomes "ANNA" and is measured as length 4.
      string newValue = input.text.Trim().ToUpper();

      var nicknameSettings = Pools.persistent.GetGroup(PersistentMatcher.NicknameSettings).GetSingleEntity().nicknameSettings;
      // Because of the trim, whitespace-only input is caught by IsNullOrEmpty, and both length
      // bounds are inclusive.
      if (string.IsNullOrEmpty(newValue)
          || newValue.Length < nicknameSettings.customLength.Min
          || newValue.Length > nicknameSettings.customLength.Max)
      {
        // The error popup is requested by creating a scene entity flagged for window creation,
        // carrying the translation key and a close button.
        Pools.scene.CreateEntity()
          .IsWindowCreating(true)
          .AddTranslationKey("IDS_WRONG_NICKNAME")
          .IsCloseButton(true);

        isSuccess = false;
      }

      SendAnalyticsEvent(isSuccess, newValue);
    }

    private void SendAnalyticsEvent(bool isSuccess, string newValue)
    {
      var parameters = new AnalyticsParameters();

      // Reads the stored nickname, which Submit leaves untouched, so "Remove" holds the value from
      // before this submit.
      string nickname = Pools.persistent.GetGroup(Matcher.AllOf(PersistentMatcher.CurrentPlayer, PersistentMatcher.Nickname))
                             .GetSingleEntity()
                             .nickname.value;
      
      parameters.Add("Remove", nickname);
      parameters.Add("Insert", newValue);
      parameters.Add("Success", isSuccess);

      Pools.persistent.CreateEntity()
           .AddAnalyticsEvent(EventName.change_name, EventCategory.social, parameters);
    }
    
    public void OnValueChange()
    {
      // Runs on each edit so the field always shows upper case, matching what Submit compares.
      input.text = input.text.ToUpper();
    }

    public void CloseWindow()
    {
      WindowEntity.IsOpenedWindow(false);
    }

    public void DestroyElement()
    {
      Destroy(gameObject);
    }

    void OnDestroy()
    {
      Pools.scene.SafeDestroyEntity(WindowEntity);
    }
  }
}
