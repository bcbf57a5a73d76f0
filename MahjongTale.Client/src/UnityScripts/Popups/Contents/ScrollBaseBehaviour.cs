/*
 * Sets the upper and lower title texts of a scroll-styled popup from translation keys, looking
 * each key up in the persistent pool's translated texts.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace Mahjong.Client
{
  public class ScrollBaseBehaviour : MonoBehaviour
  {
    [SerializeField]
    private Text lowerTextTitle;
    
    [SerializeField]
    private Text upperTextTitle;

    public void SetUpperTitle(string ids)
    {
      SetTextFieldByIds(upperTextTitle, ids);
    }

    public void SetLowerTitle(string ids)
    {
      SetTextFieldByIds(lowerTextTitle, ids);
    }

    private void SetTextFieldByIds(Text title, string key)
    {
      var texts = Pools.persistent.translatedTexts.texts;
      title.text = texts[key];
    }
  }
}
