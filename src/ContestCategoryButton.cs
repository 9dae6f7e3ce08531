/*
 * Shows one contest category as a selectable button. Create instantiates the prefab under a parent
 * and fills the icons from the category. The Selected setter swaps between the normal and selected
 * icon and background. A click runs the base handling and then passes the button to
 * onCategoryClick.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using TallenorPlay;

public class ContestCategoryButton : TallenorUINormalButton
{
	[SerializeField]
	private ContestCategory m_Category;

	[SerializeField]
	private Image m_Icon;

	[SerializeField]
	private Image m_IconSelected;

	[SerializeField]
	private Image m_Bg;

	[SerializeField]
	private Sprite m_BgSprite;

	[SerializeField]
	private Sprite m_BgSpriteSelected;
	public string flurryKey;

	/// <summary>
	/// The empty default delegate lets OnClick invoke without a null check when no listener is
	/// attached.
	/// </summary>
	public Action<ContestCategoryButton> onCategoryClick =
		delegate(ContestCategoryButton obj)
		{ };

	public ContestCategory category
	{
		get { return m_Category; }
	}

	public static ContestCategoryButton Create(ContestCategory category, Transform parent)
	{
		var button = TallenorLoad.InstantiateOrCreate<ContestCategoryButton>("button/ContestCategoryButton", parent, TallenorLoad.TransStayOption.Non);

		button.InitInfo(category);

		return button;
	}

	void InitInfo(ContestCategory category)
	{
		m_Category = category;

		// Names the GameObject after the category.
		this.name = category.GetName();


		TallenorSprite.SetSprite(
			m_Icon,
			category.GetCategorySpritePath(false),
			false
		);

		m_Icon.SetNativeSize();

		TallenorSprite.SetSprite(
			m_IconSelected,
			category.GetCategorySpritePath(true),
			false
		);
		m_IconSelected.SetNativeSize();
		// The button starts in the unselected look until Selected is set to true.
		m_IconSelected.gameObject.SetActive(false);

		m_Bg.sprite = m_BgSprite;
		m_Bg.SetNativeSize();
	}

	public bool Selected
	{
		set
		{
			if (value)
			{
				m_Icon.gameObject.SetActive(false);
				m_IconSelected.gameObject.SetActive(true);
				m_Bg.sprite = m_BgSpriteSelected;

			}
			else
			{
				m_Icon.gameObject.SetActive(true);
				m_IconSelected.gameObject.SetActive(false);
				m_Bg.sprite = m_BgSprite;
			}

			// The background is resized after every swap because the two background sprites are
			// set at their native sizes.
			m_Bg.SetNativeSize();
		}
	}

	protected override void OnClick()
	{
		base.OnClick();

        onCategoryClick.Invoke(this);
	}
}
