/*
 * Registers the main UI panel for MoveBar mode and attaches a MoveBarBehaviour to one child object
 * when it initializes.
 */
using UnityEngine;

namespace mainui
{
	internal class MoveBar : MainUIPanelBase
	{
		protected override void OnInit()
		{
			this.behaviour = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(243530), false, true).AddComponent<MoveBarBehaviour>();
		}

		/// <summary>
		/// Stays null until OnInit has run.
		/// </summary>
		public MoveBarBehaviour behaviour;

		public MoveBar() : base(MainUIMode.MoveBar)
		{
		}
	}
}
