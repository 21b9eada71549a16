/*
 * Base notification panel that shows or hides itself only for the notification type set in the
 * inspector. Init hooks the close, yes and no buttons, looks up the optional canvas and animation
 * handler components, and starts hidden; CleanUp removes the same button listeners. Every
 * serialized reference is optional, and each method skips whatever is missing. Subclasses override
 * onYes, onNo and onClose to react to the player's answers.
 */
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Notifications.Config;
namespace WelbeVel.Modules.Notifications.Views
{

    public class BaseNotificationView : View
    {
        /// <summary>
        /// Compared with the type passed to Show and Hide. Mediators receive broadcast requests for
        /// every type, and this match decides which view answers.
        /// </summary>
        [Header("The notification type")]
        [SerializeField] protected Config.NotificationType _notificationType;
        [SerializeField, Header("The notification object")]
        protected GameObject _notificationObject;
        [Header("The title label")]
        [SerializeField]
        protected Text _titleLabel;
        [Header("The question label"), SerializeField]
        protected Text _questionLabel;
        [SerializeField, Header("The close button")]
        protected Button _closeButton;
        [SerializeField, Header("The yes button")]
        protected Button _yesButton;
        [SerializeField, Header("The no button")]
        protected Button _noButton;
        /// <summary>
        /// Init fetches the ICanvasHandler component from this object, and that handler is enabled
        /// and disabled together with the notification object.
        /// </summary>
        [Header("The canvas handler"), SerializeField]
        protected GameObject _canvasHandler;
        [SerializeField, Header("The collection animations handler")]
        protected GameObject _collectionAnimationHandler;
        private ICanvasHandler _canvas;
        private ICollectionAnimations _collectionAnimations;

        internal virtual void Init()
        {
            if (_closeButton != null)
            {
                _closeButton.onClick.AddListener(onClose);
            }

            if (_yesButton != null)
            {
                // onClose is added before onYes here and before onNo below, so each answer first
                // hides the dialog and then runs its answer handler.
                _yesButton.onClick.AddListener(onClose);
                _yesButton.onClick.AddListener(onYes);
            }

            if (_noButton != null)
            {
                _noButton.onClick.AddListener(onClose);
                _noButton.onClick.AddListener(onNo);
            }

            if (_canvasHandler != null)
            {
                _canvas = _canvasHandler.GetComponent<ICanvasHandler>();
            }

            if (_collectionAnimationHandler != null)
            {
                _collectionAnimations = _collectionAnimationHandler.GetComponent<ICollectionAnimations>();   
            }

            // Starts hidden, so a view only appears after a Show call with a matching type.
            SetCanvasState(false);
            SetState(false);
        }

        internal virtual void CleanUp()
        {
            // Removes exactly the listeners Init added; the canvas and animation references stay
            // set.
            if (_closeButton != null)
            {
                _closeButton.onClick.RemoveListener(onClose);
            }

            if (_yesButton != null)
            {
                _yesButton.onClick.RemoveListener(onClose);
                _yesButton.onClick.RemoveListener(onYes);
            }

            if (_noButton != null)
            {
                _noButton.onClick.RemoveListener(onClose);
                _noButton.onClick.RemoveListener(onNo);
            }
        }

        internal virtual void SetTitleLabel(string text)
        {
            if (_titleLabel != null)
            {
                _titleLabel.text = text;
            }
        }

        internal virtual void SetQuestionLabel(string text)
        {
            if (_questionLabel != null)
            {
                _questionLabel.text = text;
            }
        }

        internal virtual void SetCloseButtonLabel(string text)
        {
            SetButtonLabel(_closeButton, text);
        }

        internal virtual void SetYesButtonLabel(string text)
        {
            SetButtonLabel(_yesButton, text);
        }

        internal virtual void SetNoButtonLabel(string text)
        {
            SetButtonLabel(_noButton, text);
        }

        internal virtual void Show(NotificationType notificiationType)
        {
            // Example: a LevelUp request that reaches a view configured as QuitGame returns here
            // and changes nothing.
            if (!_notificationType.Equals(notificiationType))
            {
                return;
            }

            if (_collectionAnimations != null)
            {
                // Animations are reset before the object is activated, and they are started only
                // after the object is active and its canvas is enabled.
                _collectionAnimations.ResetAnimations();   
            }
            
            SetState(true);
            SetCanvasState(true);

            if (_collectionAnimations != null)
            {
                _collectionAnimations.Init(99, 1.0f);
            }
        }

        internal virtual void Hide(NotificationType notificiationType)
        {
            // Same type filter as Show, so Hide only affects the matching view.
            if (!_notificationType.Equals(notificiationType))
            {
                return;
            }

            SetState(false);
            SetCanvasState(false);
        }

        protected virtual void SetButtonLabel(Button button, string text)
        {
            if (button == null)
            {
                return;
            }
            // The label is the first Text found on the button or its children; a button without
            // one keeps its current text.
            Text targetText = button.GetComponentInChildren<Text>();
            if (targetText != null)
            {
                targetText.text = text;
            }
        }

        protected virtual void onClose()
        {
            // Hides without a type check, because only this view's own buttons call it.
            SetCanvasState(false);
            SetState(false);
        }

        /// <summary>
        /// Empty hook; subclasses such as BuyItemView override it to react to the yes answer.
        /// </summary>
        protected virtual void onYes()
        {

        }

        protected virtual void onNo()
        { 

        }

        protected virtual void SetState(bool state)
        {
            if (_notificationObject != null)
            {
                _notificationObject.SetActive(state);
            }
        }

        protected virtual void SetCanvasState(bool state)
        {
            // Without a canvas handler, only the notification object is toggled.
            if (_canvas == null)
            {
                return;
            }

            if (state)
            {
                _canvas.Enable();
            }

            if (!state)
            {
                _canvas.Disable();
            }
        }
    }

}
