namespace WelbeVel.Modules.MiniGames.Views
{
    using UnityEngine;
    using WelbeVel.Modules.Main.Config;

    /// <summary>
    /// Marks the scene whose root is removed on RemoveRootSignal.
    /// </summary>
    public class RemoveRootView : global::strange.extensions.mediation.impl.View
    {
        /// <summary>
        /// Destroys the top object of the hierarchy this view is in.
        /// </summary>
        internal void RemoveRoot()
        {
            Transform root = this.transform;

            while (root.parent != null)
            {
                root = root.parent;
            }

            Destroy(root.gameObject);
        }
    }

    public class RemoveRootMediator : global::strange.extensions.mediation.impl.Mediator
    {
        [Inject]
        public RemoveRootView View { get; set; }

        [Inject]
        public RemoveRootSignal RemoveRootSignal { get; set; }

        public override void OnRegister()
        {
            this.RemoveRootSignal.AddListener(this.View.RemoveRoot);
        }

        public override void OnRemove()
        {
            this.RemoveRootSignal.RemoveListener(this.View.RemoveRoot);
        }
    }
}
