/*
 * Forced-update popup. Prepare stores the builder, wires the download button and starts two
 * endless tweens that both target this component, so a single Kill in OnDestroy stops both. It
 * also logs a force-update analytics event. Clicking download requests opening the store link
 * through a WebsiteOpening component on a new persistent entity, then closes and destroys the
 * window through the stored builder.
 */
using DG.Tweening;
using Mahjong.Client;
using Mahjong.Shared;
using UnityEngine;
using UnityEngine.UI;

namespace MahjongTaleClient.UnityScripts.Popups.Contents
{
    public class ForceUpdateContentBehaviour : MonoBehaviour, IWindowContent
    {
        [SerializeField] private Button downloadButton;
        [SerializeField] private Transform rosette;

        private IWindowBuilder _windowBuilder;
        private readonly float _buttonScale = 1.05f;
        private readonly float _tweenTime = 0.4f;
        private readonly float _waitBetweenTweensTime = 1.5f;
        private readonly float _rosetteRotationTime = 1.5f;
        
        public void Prepare(IWindowBuilder builder)
        {
            _windowBuilder = builder;
            // The listener is added on every Prepare, so preparing the same instance twice would
            // run Click twice per press.
            downloadButton.onClick.AddListener(Click);
            
            // One pulse cycle scales up to 1.05 in 0.4 s, back to 1 in 0.4 s, then waits 1.5 s,
            // which makes 2.3 s per loop. A loop count of -1 repeats it endlessly.
            var buttonSequence = DOTween.Sequence();
            buttonSequence.Append(downloadButton.transform.DOScale(Vector3.one * _buttonScale, _tweenTime));
            buttonSequence.Append(downloadButton.transform.DOScale(Vector3.one, _tweenTime));
            // The empty delayed call only adds a pause to the sequence; passing false makes that
            // pause follow the game's time scale.
            buttonSequence.Append(DOVirtual.DelayedCall(_waitBetweenTweensTime, () => { }, false));
            buttonSequence.SetLoops(-1).SetTarget(this);
            buttonSequence.Play();
            
            var rosetteSequence = DOTween.Sequence();
            // Turns the rosette to 45 degrees around Z over 1.5 s at constant speed, repeated
            // endlessly.
            rosetteSequence.Append(rosette.DORotate(new Vector3(0f,0f,45f), _rosetteRotationTime).SetEase(Ease.Linear));
            rosetteSequence.SetLoops(-1).SetTarget(this);
            rosetteSequence.Play();
            
            SendAnalyticsEvent();
        }
        
        public void Click()
        {
            var appDetails = Pools.persistent.appDetails;
            var websiteOpening = new WebsiteOpeningComponent
            {
                url = appDetails.CurrentStoreLink
            };
            // Builds the component together with its persistent-pool index so that it can be added
            // through the generic AddComponent call.
            var componentInfo = new ComponentInfo(websiteOpening, PersistentComponentIds.WebsiteOpening, Pools.persistent);

            Pools.persistent.CreateEntity().AddComponent(componentInfo.index, componentInfo.component);
            CloseBaseWindow(_windowBuilder);
        }
        
        private void CloseBaseWindow(IWindowBuilder windowBase)
        {
            // The window is closed first and then destroyed. The cast requires the builder to also
            // implement IDestroyable, otherwise it throws.
            windowBase.CloseWindow();
            ((IDestroyable)windowBase).DestroyElement();
        }

        private void OnDestroy()
        {
            DOTween.Kill(this);
        }

        private void SendAnalyticsEvent()
        {
            Pools.persistent.CreateEntity().AddAnalyticsEvent(EventName.force_update, EventCategory.debug, new AnalyticsParameters());
        }
    }
}
