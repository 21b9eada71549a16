/*
 * Steps through a mini game's states and tracks which of them are completed. List holds one
 * MiniGameModel per state. SwitchState and SwitchToFirstState switch off the entry at the current
 * index, move the index within the list's bounds, switch the new entry on and raise
 * OnDisableButton so the previous and next buttons match the position. Separately, _states records
 * StateData added through AddState; onCompleted marks the matching entry as done and raises
 * OnCompleted once every entry is done. Init must run first, because it sets the bounds and
 * creates _states.
 */
namespace WelbeVel.Modules.MiniGames.Views
{
    using System;
    using UnityEngine;
    using WelbeVel.Modules.Common.Config;
    using WelbeVel.Modules.MiniGames.Models;
    using WelbeVel.Modules.MiniGames.Config;
    using WelbeVel.Modules.Objectives.Config;

    /* @name                : BaseMiniGameView.cs
     * @description         : Base View for a regular Mini Game
     * @create date         : 24/06/2016
     * @last change date    : 04/08/2016
     */
    public class BaseMiniGameView : global::strange.extensions.mediation.impl.View, IMiniGame, ICompletable
    {
        #region Events
        public event Action                             OnCompleted;
        public event Action<ButtonTypes, bool>          OnDisableButton;
        /// <summary>
        /// Raised after SwitchState moves, but not by SwitchToFirstState.
        /// </summary>
        public event Action                             OnSwitchState;
        #endregion
        #region Properties
        public MiniGameName                             MiniGameName { get { return _miniGameName; } }
        #endregion
        #region Attributes
        [Header("MiniGameName")]
        [SerializeField]
        private MiniGameName                            _miniGameName;

        /// <summary>
        /// Lower and upper bounds for _listIndex, set in Init to 0 and List.Length - 1.
        /// </summary>
        private int                                     _listIndexMin;
        private int                                     _listIndexMax;
        /// <summary>
        /// Index of the active entry in List; it is 0 for a new object.
        /// </summary>
        private int                                     _listIndex;
        [Header("List with State Data")]
        public MiniGameModel[]                          List;
        #endregion
        #region Private parameters
        
        /// <summary>
        /// Filled by AddState; onCompleted replaces entries with completed copies.
        /// </summary>
        private System.Collections.Generic.List<StateData>      _states;
        /// <summary>
        /// Set once every entry in _states is completed; nothing here clears it.
        /// </summary>
        protected bool                                          _isCompleted;
        #endregion
        #region Methods
        #region Internals
        /// <summary>
        /// List needs at least one entry: with an empty array the maximum is -1 and
        /// List[_listIndex] is out of range.
        /// </summary>
        internal virtual void Init()
        {
            _listIndexMin = 0;
            _listIndexMax = List.Length - 1;

            _states = new System.Collections.Generic.List<StateData>();
            List[_listIndex].SwitchState(true);
            HandleDisableButtons();
        }
        /// <summary>
        /// If reaching any logic where mini game scene is inactive cleanup this class and everything that
        /// needs deactivation before moving on with the new scene
        /// </summary>
        internal virtual void CleanUp()
        {
            _states.Clear();
        }
        /// <summary>
        /// Switches between states on this mini game
        /// </summary>
        internal void SwitchState(int step)
        {
            List[_listIndex].SwitchState(false);
            _listIndex += step;
            KeepInBounds();
            List[_listIndex].SwitchState(true);

            HandleDisableButtons();
            if (OnSwitchState != null)
                OnSwitchState();
        }
        internal void SwitchToFirstState()
        {
            List[_listIndex].SwitchState(false);
            _listIndex = 0;
            KeepInBounds();
            List[_listIndex].SwitchState(true);
            HandleDisableButtons();
        }
        /// <summary>
        /// Builds a new StateData with the same state and ID and the given flag, rather than
        /// changing the one passed in.
        /// </summary>
        internal StateData SetStateData(StateData state, bool isCompleted)
        {
            return new StateData(state.State, state.ID, isCompleted);
        }
        /// <summary>
        /// Data the list already contains is skipped, so adding equal data twice keeps one entry.
        /// </summary>
        internal void AddState(StateData state)
        {
            if(!_states.Contains(state))
            {
                _states.Add(state);
            }
        }
        /// <summary>
        /// Counts the entries whose IsCompleted is set; returns 0 when no state has been added.
        /// </summary>
        internal int ReportStatesCompleted()
        {
            int statesCompleted = 0;
            foreach(StateData state in _states)
            {
                if(state.IsCompleted)
                {
                    statesCompleted++;
                }
            }
            return statesCompleted;
        }
        /// <summary>
        /// Receives a callback from signal when a component wants to notify everything is completed
        /// </summary>
        internal void onCompleted(IState state)
        {
            bool completed = true;

            for (int i = 0; i < _states.Count; i++)
            {
                StateData s = _states[i];
                if(s.State == state)
                {
                    s = SetStateData(s, true);
                }
                if(!s.IsCompleted)
                {
                    completed = false;
                }
                // Written back on every pass, so the marked copy takes the old entry's place.
                _states[i] = s;
            }
            if(completed)
            {
                if (OnCompleted != null)
                    OnCompleted();
                _isCompleted = true;
            }
        }
        #endregion
        #region Privates
        /// <summary>
        /// Bounds our index between available states
        /// </summary>
        void KeepInBounds()
        {
            _listIndex = Mathf.Clamp(_listIndex, _listIndexMin, _listIndexMax);
        }

        /// <summary>
        /// Each end is checked on its own. With one state the index equals both bounds, so both
        /// buttons get false; at index 1 of 0..2 both get true. Nothing is sent when there are no
        /// listeners.
        /// </summary>
        void HandleDisableButtons()
        {
            if (OnDisableButton == null)
                return;

            if(_listIndex == _listIndexMin)
            {
                OnDisableButton(ButtonTypes.SwitchStatePrev, false);
            }
            if (_listIndex > _listIndexMin)
            {
                OnDisableButton(ButtonTypes.SwitchStatePrev, true);
            }
            if (_listIndex == _listIndexMax)
            {
                OnDisableButton(ButtonTypes.SwitchStateNext, false);
            }
            if (_listIndex < _listIndexMax)
            {
                OnDisableButton(ButtonTypes.SwitchStateNext, true);
            }
        }
        #endregion
        #endregion
    }

}
