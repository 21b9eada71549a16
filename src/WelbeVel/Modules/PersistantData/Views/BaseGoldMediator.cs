/*
 * Connects an injected currency model to the gold view on the same object. The mediator subscribes
 * to the model's change event, pushes the model's min and max into the view, starts the view, and
 * shows the current amount once. On removal it unsubscribes and lets the view drop its button
 * listener.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.PersistantData.Views
{
	public class BaseGoldMediator : Mediator
	{
		[Inject]
		public ICurrency _model {get;set;}
		
		BaseGoldView 			_view;
		
		public BaseGoldMediator ()
		{
		}
		
		public override void PreRegister ()
		{
			SetView (GetComponent<BaseGoldView>());
		}
		
		public override void OnRegister ()
		{
			_model.OnCurrencyChanged += onCurrencyChanged;
			// Bounds go in before the first onGoldChanged, because the view builds its progress
			// from min and max only when a new amount arrives.
			_view.SetMinValue(_model.MinAmount);
			_view.SetMaxValue(_model.MaxAmount);
			_view.Init();
			_view.onGoldChanged(_model.Amount);
		}
		
		public override void OnRemove ()
		{
			_model.OnCurrencyChanged -= onCurrencyChanged;
			_view.CleanUp();
		}
		
		void SetView (BaseGoldView view)
		{
			_view = view;
		}
		
		void onCurrencyChanged (int gold)
		{
			Debug.Log("@BaseGoldMediator - onCurrencyChanged : " + gold);
			_view.onGoldChanged(gold);
		}
	}
}
