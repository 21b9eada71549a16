/*
 * Turns a particle effect on or off in response to ToggleEffectSignal: true shows it and false
 * hides it. PreRegister takes the view from the same GameObject, OnRegister initialises the view
 * and starts listening, and OnRemove cleans up and stops listening. The view component must
 * therefore be on the object before registration.
 */
namespace WelbeVel.Modules.Main.Views
{
    using strange.extensions.mediation.impl;
    using WelbeVel.Modules.Common.Config;

    public class EffectHandlerMediator : Mediator
    {
        private EffectHandlerView _view;

        public EffectHandlerMediator()
        {
        }

        [Inject]
        public ToggleEffectSignal _toggleEffectSignal { get; set; }

        public override void PreRegister()
        {
            this.SetView(this.GetComponent<EffectHandlerView>());
        }

        public override void OnRegister()
        {
            this._view.Init();

            this._toggleEffectSignal.AddListener(this.OnToggled);
        }

        public override void OnRemove()
        {
            this._view.CleanUp();

            this._toggleEffectSignal.RemoveListener(this.OnToggled);
        }

        private void OnToggled(bool state)
        {
            // The two separate checks cover both values, so for any call exactly one of Show or
            // Hide runs.
            if (state)
            {
                Show();
            }

            if (!state)
            {
                Hide();
            }
        }

        private void SetView(EffectHandlerView view)
        {
            this._view = view;
        }

        private void Show()
        {
            this._view.Show();
        }

        private void Hide()
        {
            this._view.Hide();
        }
    }
}
