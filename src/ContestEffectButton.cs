/*
 * A UI button that, after the base click handling, reports its serialized category and index
 * through onEffectClick.
 */
using UnityEngine;
using TallenorPlay;
using System;

public class ContestEffectButton : TallenorUINormalButton {
	[SerializeField]
	ContestCategory category;

	[SerializeField]
	int index;

	public Action<ContestCategory, int> onEffectClick = (a, b) => { };

	protected override void OnClick()
	{
		base.OnClick();

		onEffectClick(category, index);
	}
}
