/*
 * Shows a mini game result by turning a Result into XP, gold and a star count from the game's
 * MiniGameData, writing XP and gold into texts and playing a chain of animations. Stars play one
 * after another, each started when the one before completes. When the last earned star finishes,
 * the text and bar at the same index start together, and each finished text starts the next text
 * and bar. Init and onResult both gather the IAnimation components from the configured lists,
 * rewind them and hook the completion handlers, and CleanUp unhooks them. The result values and
 * both counters are shared state that is cleared for each new result.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
    using UnityEngine;
    using UnityEngine.UI;
    using WelbeVel.Modules.Common;
    using WelbeVel.Modules.MiniGames.Config;

    /* @name                : BaseMiniGameResultView.cs
     * @description         : Base View for Mini Game Result
     * @create date         : 24/08/2016
     * @last change date    : 24/08/2016
     */
    public class BaseMiniGameResultView : global::strange.extensions.mediation.impl.View
    {
        #region Attributes
        /// <summary>
        /// Set by onResult; CalculateResult and CalculateStars read it, so they can only be used
        /// once a result has arrived.
        /// </summary>
        protected Result                _result;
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
        [Header("Star List")]
        [SerializeField]
        private GameObject[]            _starList;
        [Header("Text List")]
        [SerializeField]
        private GameObject[]            _textList;
        [Header("Bar List")]
        [SerializeField]
        private GameObject[]            _barList;
        [Header("Effect for when the Star animation is finished")]
        [SerializeField]
        private ParticleSystem          _starEffect;
        [Header("Effect for when the Bar animation is finished")]
        [SerializeField]
        private ParticleSystem          _barEffect;
        /// <summary>
        /// Built from the lists in the same order; null until RetrieveInformation has run with a
        /// non-null list.
        /// </summary>
        IAnimation[]                    _animatedStars;
        IAnimation[]                    _animatedText;
        IAnimation[]                    _animatedBar;

        int                             _resultXP;
        int                             _resultGold;
        /// <summary>
        /// Number of stars earned for the current result; the star chain stops after this many.
        /// </summary>
        int                             _resultStars;
        /// <summary>
        /// Index of the star now animating; each star completion advances it.
        /// </summary>
        int                             _counterStars;
        /// <summary>
        /// Index of the text and bar now animating; each text completion advances it.
        /// </summary>
        int                             _counterText;
        #endregion

        #region Methods
        /// <summary>
        /// The animations are gathered here so they already exist, rewound and hooked, before any
        /// result arrives.
        /// </summary>
        internal virtual void Init()
        {
            _closeButton.onClick.AddListener(onCloseScreen);
            RetrieveInformation();
        }
        /// <summary>
        /// Removes the one handler that RetrieveInformation leaves on each star and text animation.
        /// </summary>
        internal virtual void CleanUp() //should deregister event listeners
        {
            _closeButton.onClick.RemoveListener(onCloseScreen);
            if (_animatedStars != null)
            {
                for (int i = 0; i < _animatedStars.Length; i++)
                {
                    _animatedStars[i].OnCompleted -= onAnimatedStarCompleted;
                }
            }
            if (_animatedText != null)
            {
                for (int i = 0; i < _animatedText.Length; i++)
                {
                    _animatedText[i].OnCompleted -= onAnimatedTextCompleted;
                }
            }
        }
        /// <summary>
        /// The counters are reset before the new result is read. RetrieveInformation runs again to
        /// refetch and rewind every animation; each run replaces the handlers it added before.
        /// </summary>
        internal virtual void onResult(Result result)
        {
            ResetState();
            _result = result;
            _counterStars = 0;
            // The name must resolve to data, because MaximumXP and MaximumGold are read from it
            // directly.
            MiniGameData data = Global.ReturnDataWithName(result.Name);
            _resultXP = CalculateResult(data.MaximumXP);
            _resultGold = CalculateResult(data.MaximumGold);
            _resultStars = CalculateStars(Global.MaxStars);

            RetrieveInformation();

            SwitchScreenState(true);
            UpdateResult();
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
            // Truncated the same way, so 2.6 stars count as 2.
            return (int)_result.CalculateStars(maxStars);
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
            // Only the first star is started here, and the rest follow from
            // onAnimatedStarCompleted. With zero earned stars nothing starts, so the text and
            // bars, which wait on the last star, do not start either.
            if(_animatedStars != null && _animatedStars.Length > 0 && _resultStars > 0)
            {
                _animatedStars[_counterStars].StartAnimation(_starAnimationTime);
            }
        }
        #region IAnimationsCompleted
        /// <summary>
        /// Example with 3 stars in the list and _resultStars at 2: when star 0 finishes, the
        /// counter becomes 1 and star 1 starts. When star 1 finishes, the counter becomes 2, which
        /// is not below 2, so text 0 and bar 0 start.
        /// </summary>
        void onAnimatedStarCompleted()
        {
            PlayEffect(_starEffect);
            _counterStars++;
            // Each finished star starts the next one until _resultStars have played, clamped by
            // the star count.
            if (_counterStars < _resultStars && _counterStars < _animatedStars.Length)
            {
                _animatedStars[_counterStars].StartAnimation(_starAnimationTime);
            }
            // Text and bars start once, when the last star has finished.
            else
            {
                if (_animatedText != null && _animatedText.Length > 0 && _counterText < _animatedText.Length)
                {
                    _animatedText[_counterText].StartAnimation(_textAnimationTime);
                }
                // The bar is indexed with the text counter and checked against the bar length.
                if (_animatedBar != null && _animatedBar.Length > 0 && _counterText < _animatedBar.Length)
                {
                    _animatedBar[_counterText].StartAnimation(_textAnimationTime);
                }
            }
        }
        /// <summary>
        /// Example with 2 texts and 3 bars: after text 1 finishes the counter is 2, so no text
        /// starts but bar 2 does. Each later text then depends on the one before finishing.
        /// </summary>
        void onAnimatedTextCompleted()
        {
            PlayEffect(_barEffect);
            _counterText++;
            if (_counterText < _animatedText.Length)
            {
                _animatedText[_counterText].StartAnimation(_textAnimationTime);

            }
            if (_animatedBar != null && _counterText < _animatedBar.Length)
            {
                _animatedBar[_counterText].StartAnimation(_textAnimationTime);
            }
        }

        /// <summary>
        /// Moves the effect to the target's local position, or to the local origin when target is
        /// null, and then plays it; a null effect is ignored.
        /// </summary>
        void PlayEffectAtLocation(ParticleSystem particleSystem, GameObject target)
        {
            if (particleSystem == null)
                return;
            Vector3 position = Vector3.zero;
            if (target != null)
            {
                position = target.transform.localPosition;
            }
            particleSystem.transform.localPosition = position;
            PlayEffect(particleSystem);
        }
        void PlayEffect(ParticleSystem particleSystem)
        {
            particleSystem.Play(this);
        }
        #endregion
        /// <summary>
        /// Updates Text on specified text object
        /// </summary>
        void UpdateText(Text text, string mssg)
        {
            text.text = mssg;
        }

        /// <summary>
        /// Replaces the array with one IAnimation per entry, in list order, and rewinds each one.
        /// Removing the handler before adding it keeps a single subscription when the same
        /// component is fetched again. A null _starList leaves the old array in place.
        /// </summary>
        void RetrieveAnimatedStars()
        {
            if (_starList == null)
                return;
            _animatedStars = new IAnimation[_starList.Length];
            for (int i = 0; i < _starList.Length; i++)
            {
                IAnimation animation = _starList[i].GetComponent<IAnimation>();
                _animatedStars[i] = animation;
                _animatedStars[i].OnCompleted -= onAnimatedStarCompleted;
                _animatedStars[i].OnCompleted += onAnimatedStarCompleted;
                animation.ResetAnimation();
            }
        }
        /// <summary>
        /// Works like RetrieveAnimatedStars, for the text list and its own completion handler.
        /// </summary>
        void RetrieveAnimatedText()
        {
            if (_textList == null)
                return;
            _animatedText = new IAnimation[_textList.Length];
            for (int i = 0; i < _textList.Length; i++)
            {
                IAnimation animation = _textList[i].GetComponent<IAnimation>();
                _animatedText[i] = animation;
                _animatedText[i].OnCompleted -= onAnimatedTextCompleted;
                _animatedText[i].OnCompleted += onAnimatedTextCompleted;
                animation.ResetAnimation();
            }
        }
        /// <summary>
        /// Bars get no completion handler; they are only rewound here and started from the star and
        /// text handlers.
        /// </summary>
        void RetrieveAnimatedBar()
        {
            if (_barList == null)
                return;
            _animatedBar = new IAnimation[_barList.Length];
            for (int i = 0; i < _barList.Length; i++)
            {
                IAnimation animation = _barList[i].GetComponent<IAnimation>();
                _animatedBar[i] = animation;
                animation.ResetAnimation();
            }
        }

        void SwitchScreenState(bool state)
        {
            _screen.SetActive(state);
        }
        void RetrieveInformation()
        {
            RetrieveAnimatedStars();
            RetrieveAnimatedText();
            RetrieveAnimatedBar();
        }
        /// <summary>
        /// Both counters go back to 0 so a new result starts its chain at star 0 and text 0; the
        /// animations themselves are rewound by RetrieveInformation.
        /// </summary>
        void ResetState()
        {
            _resultXP = 0;
            _resultGold = 0;
            _resultStars = 0;
            _counterStars = 0;
            _counterText = 0;
        }
        /// <summary>
        /// Only hides the screen; animations and counters keep their state until the next result.
        /// </summary>
        public void onCloseScreen()
        {
            SwitchScreenState(false);
        }
        #endregion

    }
}
