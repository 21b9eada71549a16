/*
 * Shows a mini game result and awards it. Init finds the canvas handler, the star and bar
 * animation collections and the audio handler on their configured targets, and subscribes to the
 * collections' completion events. Each result enables the canvas, resets values and animations,
 * plays audio, works out XP, gold and stars from the game's MiniGameData, shows the screen and
 * starts the collections. When the bar collection reports that all its animations are done, the
 * gold and XP go to the injected currency and experience. An unset canvas, animation or audio
 * target is skipped.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
    using UnityEngine;
    using UnityEngine.UI;
    using WelbeVel.Modules.Common;
    using WelbeVel.Modules.MiniGames.Config;
    using WelbeVel.Modules.PersistantData.Config;
    using WelbeVel.Modules.Settings.Config;
    /* @name                : MiniGameResultView.cs
     * @description         : View for Mini Game Result
     * @create date         : 24/08/2016
     * @last change date    : 24/08/2016
     */
    public class MiniGameResultView : global::strange.extensions.mediation.impl.View
    {
        #region Attributes
        protected Result                _result;

        /// <summary>
        /// Set by the mediator through SetCurrency; receives the gold when the bars finish.
        /// </summary>
        ICurrency                       _currency;
        /// <summary>
        /// Set through SetExperience; receives the XP when the bars finish.
        /// </summary>
        IExperience                     _expierence;

        /// <summary>
        /// Found on _targetStarAnimations in Init and started with the earned star count.
        /// </summary>
        ICollectionAnimations           _starAnimations;
        /// <summary>
        /// Found on _targerBarAnimations in Init; its completion triggers the award.
        /// </summary>
        ICollectionAnimations           _barAnimations;

        int                             _resultXP;
        int                             _resultGold;
        int                             _resultStars;

        IAudioHandler                   _audioHandler;
        ICanvasHandler                  _canvasHandler;

        [Header("Collection Animations - Star")]
        [SerializeField]
        private GameObject              _targetStarAnimations;
        [Header("Collection Animations - Bar")]
        [SerializeField]
        private GameObject              _targerBarAnimations;
        [Header("The amount of time an star animation takes")]
        [SerializeField]
        private float                   _starAnimationTime;
        [Header("The amount of time an text animation takes")]
        [SerializeField]
        private float                   _textAnimationTime;
        [Header("Result Screen")]
        [SerializeField]
        private GameObject              _screen;
        [Header("Xp Text")]
        [SerializeField]
        private Text                    _xpText;
        [Header("Gold Text")]
        [SerializeField]
        private Text                    _goldText;
        [Header("Close Button")]
        [SerializeField]
        private Button                  _closeButton;
        [Header("The target who plays audio effect")]
        [SerializeField]
        private GameObject              _audioHandlerTarget;
        [Header("The target who handles the canvas")]
        [SerializeField]
        private GameObject              _canvasHandlerTarget;

        #endregion

        #region Methods
        /// <summary>
        /// Components are looked up only here, so targets changed later are not picked up. Events
        /// are hooked only on the collections that were found, and CleanUp unhooks the same ones.
        /// </summary>
        internal void Init()
        {
            _closeButton.onClick.AddListener(onCloseScreen);
            if (_canvasHandlerTarget != null)
            {
                _canvasHandler = _canvasHandlerTarget.GetComponent<ICanvasHandler>();
            }
            if(_targetStarAnimations != null)
            {
                _starAnimations = _targetStarAnimations.GetComponent<ICollectionAnimations>();
            }
            if(_targerBarAnimations != null)
            {
                _barAnimations = _targerBarAnimations.GetComponent<ICollectionAnimations>();
            }
            if(_starAnimations != null)
            {
                _starAnimations.OnTotalAnimationCompleted += onTotalCompleted;
            }
            if(_barAnimations != null)
            {
                _barAnimations.OnTotalAnimationCompleted += onTotalBarAnimationCompleted;
            }
            if (_audioHandlerTarget != null)
            {
                _audioHandler = _audioHandlerTarget.GetComponent<IAudioHandler>();
            }
        }

        internal void CleanUp()
        {
            _closeButton.onClick.RemoveListener(onCloseScreen);
            if(_starAnimations != null)
            {
                _starAnimations.OnTotalAnimationCompleted -= onTotalCompleted;
            }
            if(_barAnimations != null)
            {
                _barAnimations.OnTotalAnimationCompleted -= onTotalBarAnimationCompleted;
            }
        }

        internal void SetCurrency(ICurrency currency)
        {
            _currency = currency;
        }

        internal void SetExperience(IExperience experience)
        {
            _expierence = experience;
        }

        /// <summary>
        /// ResetState zeroes the values and rewinds both collections before the new values are
        /// computed and UpdateResult starts the collections again.
        /// </summary>
        internal virtual void onResult(Result result)
        {
            if(_canvasHandler != null)
            {
                _canvasHandler.Enable();
            }
            ResetState();
            if (_audioHandler != null)
            {
                _audioHandler.Play();
            }
            _result = result;
            // The name must resolve to data, because its maximums are read from it directly.
            MiniGameData data = Global.ReturnDataWithName(result.Name);
            _resultXP = CalculateResult(data.MaximumXP);
            _resultGold = CalculateResult(data.MaximumGold);
            _resultStars = CalculateStars(Global.MaxStars);
            SwitchScreenState(true);
            UpdateResult();
        }
        /// <summary>
        /// Updates stored values on texts
        /// </summary>
        void UpdateResult()
        {
            if (_xpText != null)
            {
                UpdateText(_xpText, "Xp : " + _resultXP.ToString());
            }

            if (_goldText != null)
            {
                UpdateText(_goldText, "Gold : " + _resultGold.ToString());
            }
            if(_starAnimations != null)
            {
                _starAnimations.Init(_resultStars, _starAnimationTime);
            }
            if(_barAnimations != null)
            {
                // The bar collection is always started with a count of 2, whatever the result.
                _barAnimations.Init(2, _textAnimationTime);
            }
        }
        /// <summary>
        /// Retrieves result of a specific amount based on result percentage
        /// </summary>
        /// <returns>The result.</returns>
        /// <param name="amount">Amount.</param>
        protected int CalculateResult(float amount)
        {
            // The cast to int drops the fraction toward zero, so 37.9 becomes 37.
            return (int)_result.CalculateResult(amount);
        }
        protected int CalculateStars(float maxStars)
        {
            return (int)_result.CalculateStars(maxStars);
        }
        /// <summary>
        /// Switch state of screen
        /// </summary>
        /// <param name="state">Screen state</param>
        void SwitchScreenState(bool state)
        {
            _screen.SetActive(state);
        }
        /// <summary>
        /// Updates Text on specified text object
        /// </summary>
        void UpdateText(Text text, string mssg)
        {
            text.text = mssg;
        }
        #region Actions
        protected virtual void onStarted()
        {

        }
        protected virtual void onCompleted()
        {

        }
        /// <summary>
        /// Called when the star collection finishes all its animations; it is empty here, so
        /// subclasses decide what follows.
        /// </summary>
        protected virtual void onTotalCompleted()
        {
        }
        /// <summary>
        /// A result whose XP and gold are both 0 or less awards nothing. Otherwise both are added
        /// as they are: 0 XP and 25 gold adds 25 gold and 0 XP. A missing service is skipped.
        /// </summary>
        protected virtual void onTotalBarAnimationCompleted()
        {
            if (_resultXP <= 0 && _resultGold <= 0)
                return;
            if (_currency != null)
            {
                _currency.AddAmount(_resultGold);
            }

            if (_expierence != null)
            {
                _expierence.Add(_resultXP);
            }
        }
        #endregion
        /// <summary>
        /// Called at the start of each result, so values from an earlier result never carry over.
        /// </summary>
        void ResetState()
        {
            _resultXP = 0;
            _resultGold = 0;
            _resultStars = 0;
            if(_starAnimations != null)
            {
                _starAnimations.ResetAnimations();
            }
            if(_barAnimations != null)
            {
                _barAnimations.ResetAnimations();
            }
        }
        /// <summary>
        /// Only hides the screen; it does not stop or reset the collections.
        /// </summary>
        public void onCloseScreen()
        {
            SwitchScreenState(false);
        }
        #endregion

    }
}
